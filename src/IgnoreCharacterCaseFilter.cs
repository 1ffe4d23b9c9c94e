#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal sealed class IgnoreCharacterCaseFilter : TokenWriterDecorator
	{
		public IgnoreCharacterCaseFilter(IValueWriter writer)
			: base(writer)
		{
		}
		
		/// <summary>
		/// A character literal is written in lower case, so 'A' and 'a' produce the same text.
		/// Other literals pass unchanged.
		/// </summary>
		public override void  append(string text, char quote)
		{
			base.append(quote == '\'' ? java.lang.String.instancehelper_toLowerCase(text) : text, quote);
		}
	}
}

#pragma warning restore 1591
