/*
 * Checks the options that ignore literals, identifiers, types and modifiers by running the checker
 * in-process on two small files through Support.Check, with threshold 3, and asking only whether
 * any duplicate set was found. The first theory requires each option to make its two files match
 * and to leave them apart when turned off. The second gives the expected outcome for other rules:
 * keywords are kept, one literal filter leaves the other quote alone, unclassified words differ by
 * language, and a VB string closes at its quote.
 */
using au.com.rendaro.simian;
using Xunit;
using Assert = Xunit.Assert;

namespace SimilarityAnalyser.Tests
{
	public class LiteralIdentifierOptionTests
	{
		/// <summary>Default options with threshold 3 and each "+name" / "-name" in spec set on or off.</summary>
		private static Options Make(string spec)
		{
			var options = new Options();
			options.setThreshold(3);
			foreach (string s in spec.Split(' '))
			{
				// Each token's first character picks on or off and the rest is the Option name, so
				// "+ignoreStrings -ignoreCharacterCase" turns one on and one off; an empty token,
				// such as from a doubled space, makes Substring(1) throw.
				options.setOption(Option.valueOf(s.Substring(1)), s[0] == '+');
			}
			return options;
		}

		private static bool Matches(string spec, string ext, string a, string b)
		{
			// Every file in these cases has exactly three lines, so with threshold 3 a set is
			// found only when all three lines of one file match all three of the other.
			return Support.Check(Make(spec), "a." + ext, a, "b." + ext, b).Sets.Count > 0;
		}

		// Two Java files that differ only in what the option ignores.
		[Theory]
		[InlineData("ignoreLiterals", "x = \"a\";\ny = 'b';\nz = 1;\n", "x = 2;\ny = \"c\";\nz = 'd';\n")]
		[InlineData("ignoreCharacters", "x = 'a';\ny = 'b';\nz = 'c';\n", "x = 'd';\ny = 'e';\nz = 'f';\n")]
		[InlineData("ignoreCharacterCase", "x = 'a';\ny = 'b';\nz = 'c';\n", "x = 'A';\ny = 'B';\nz = 'C';\n")]
		[InlineData("ignoreStrings", "x = \"a\";\ny = \"b\";\nz = \"c\";\n", "x = \"d\";\ny = \"e\";\nz = \"f\";\n")]
		[InlineData("ignoreStringCase", "x = \"a\";\ny = \"b\";\nz = \"c\";\n", "x = \"A\";\ny = \"B\";\nz = \"C\";\n")]
		[InlineData("ignoreIdentifiers", "Foo x = y;\nint a = b();\nreturn c;\n", "Bar u = v;\nint d = e();\nreturn f;\n")]
		[InlineData("ignoreIdentifierCase", "Foo x = y;\nint a = b();\nreturn c;\n", "FOO X = Y;\nint A = B();\nreturn C;\n")]
		[InlineData("ignoreVariableNames", "Foo x = y;\nint a = b;\nreturn c;\n", "Foo u = v;\nint d = e;\nreturn f;\n")]
		[InlineData("ignoreSubtypeNames", "Reader r = s;\nList t = u;\nreturn r;\n", "FilterReader r = s;\nArrayList t = u;\nreturn r;\n")]
		[InlineData("ignoreSubtypeNames", "void run(Reader r) throws IOException {\nURLReader u = new URLReader(r);\nreturn u;\n", "void run(FilterReader r) throws FileNotFoundException {\nReader u = new Reader(r);\nreturn u;\n")]
		public void OptionMatchesFilesThatDifferOnlyInWhatItIgnores(string option, string a, string b)
		{
			Assert.True(Matches("+" + option, "java", a, b));
			// The run with the option off shows that the files match only because of that option.
			Assert.False(Matches("-" + option, "java", a, b));
		}

		// With the option on: keywords and primitive types stay, each literal filter leaves the
		// other quote alone, and unclassified words (Ruby) count as identifiers but not variables.
		[Theory]
		[InlineData("+ignoreIdentifiers", "java", "return x;\nreturn y;\nreturn z;\n", "retour x;\nretour y;\nretour z;\n", false)]
		[InlineData("+ignoreIdentifiers", "java", "int x;\nint y;\nint z;\n", "Foo x;\nFoo y;\nFoo z;\n", false)]
		[InlineData("+ignoreVariableNames", "java", "Foo x;\nFoo y;\nFoo z;\n", "Bar x;\nBar y;\nBar z;\n", false)]
		[InlineData("+ignoreSubtypeNames", "java", "FilterReader x;\nFilterReader y;\nFilterReader z;\n", "FilterWriter x;\nFilterWriter y;\nFilterWriter z;\n", false)]
		[InlineData("+ignoreSubtypeNames", "java", "log(Level.SEVERE, x);\ny = MAX_VALUE;\nz();\n", "log(Level.FINE, x);\ny = MIN_VALUE;\nz();\n", false)]
		[InlineData("+ignoreSubtypeNames", "java", "x = fooBar;\ny = fooBar;\nz = fooBar;\n", "x = bar;\ny = bar;\nz = bar;\n", false)]
		[InlineData("+ignoreStrings", "java", "x = 'a';\ny = 'b';\nz = 'c';\n", "x = 'd';\ny = 'e';\nz = 'f';\n", false)]
		[InlineData("+ignoreStrings", "java", "x = \"a\";\ny = \"b\";\nz = \"c\";\n", "x = ;\ny = ;\nz = ;\n", false)]
		[InlineData("+ignoreCharacters", "java", "x = \"a\";\ny = \"b\";\nz = \"c\";\n", "x = \"d\";\ny = \"e\";\nz = \"f\";\n", false)]
		[InlineData("+ignoreStringCase -ignoreCharacterCase", "java", "x = 'a';\ny = 'b';\nz = 'c';\n", "x = 'A';\ny = 'B';\nz = 'C';\n", false)]
		[InlineData("+ignoreCharacterCase -ignoreStringCase", "java", "x = \"a\";\ny = \"b\";\nz = \"c\";\n", "x = \"A\";\ny = \"B\";\nz = \"C\";\n", false)]
		[InlineData("+ignoreIdentifiers", "rb", "x = y\na = b\nc = d\n", "u = v\ne = f\ng = h\n", true)]
		[InlineData("+ignoreIdentifierCase", "rb", "x = y\na = b\nc = d\n", "X = Y\nA = B\nC = D\n", true)]
		[InlineData("+ignoreVariableNames", "rb", "x = y\na = b\nc = d\n", "u = v\ne = f\ng = h\n", false)]
		[InlineData("+ignoreModifiers", "cs", "public virtual void F()\nx = 1;\ny = 2;\n", "public override void F()\nx = 1;\ny = 2;\n", true)]
		[InlineData("+ignoreModifiers", "js", "public var x = 1;\ny = 2;\nz = 3;\n", "private var x = 1;\ny = 2;\nz = 3;\n", true)]
		[InlineData("+ignoreStrings", "vb", "f = \"C:\\\" & a\ng = 1\nh = 2\n", "f = \"C:\\\" & b\ng = 1\nh = 2\n", false)]
		public void OptionRule(string spec, string ext, string a, string b, bool match)
		{
			// Two cases need a closer look: a file whose string is dropped entirely does not match
			// one that keeps an ignored string, so an ignored string still leaves something to
			// compare; and in the VB case the backslash does not escape the quote, so the string
			// ends before the differing a and b, which keep the first lines apart.
			Assert.Equal(match, Matches(spec, ext, a, b));
		}
	}
}
