// Stands in for the IKVM runtime (Java class library on .NET), written from the project's callers:
// java.util.regex on .NET's Regex.
using System.Text.RegularExpressions;
using java.lang;

namespace java.util.regex
{
	public sealed class Pattern : Object
	{
		public const int CASE_INSENSITIVE = 2;

		private readonly string source;
		internal readonly Regex regex;
		// The same pattern anchored at both ends, for matches().
		internal readonly Regex whole;

		private Pattern(string source, RegexOptions options)
		{
			this.source = source;
			try
			{
				regex = new Regex(source, options);
			}
			catch (global::System.ArgumentException e)
			{
				// Java's PatternSyntaxException is an IllegalArgumentException.
				throw new IllegalArgumentException(e.Message);
			}
			whole = new Regex(@"\A(?:" + source + @")\z", options);
		}

		public static Pattern compile(string regex) => compile(regex, 0);

		public static Pattern compile(string regex, int flags) =>
			new Pattern(regex, (flags & CASE_INSENSITIVE) != 0 ? RegexOptions.IgnoreCase | RegexOptions.CultureInvariant : RegexOptions.None);

		public Matcher matcher(CharSequence input) => new Matcher(this, input.ToString());

		public override string toString() => source;
	}

	public sealed class Matcher : Object
	{
		private readonly Pattern pattern;
		private readonly string input;

		internal Matcher(Pattern pattern, string input)
		{
			this.pattern = pattern;
			this.input = input;
		}

		// True only when the whole input matches.
		public bool matches() => pattern.whole.IsMatch(input);

		// Replaces every match, with .NET's rules for the replacement text.
		public string replaceAll(string replacement) => pattern.regex.Replace(input, replacement);
	}
}
