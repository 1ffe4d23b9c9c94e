#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal sealed class IgnoreStringCaseFilter : TokenWriterDecorator
	{
		public IgnoreStringCaseFilter(IValueWriter writer)
			: base(writer)
		{
		}
		
		/// <summary>
		/// A string literal is written in lower case, so "Text" and "text" produce the same text.
		/// Other literals pass unchanged.
		/// </summary>
		public override void  append(string text, char quote)
		{
			base.append(quote == '"' ? java.lang.String.instancehelper_toLowerCase(text) : text, quote);
		}
	}
}

#pragma warning restore 1591
