#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal sealed class IgnoreCharactersFilter : TokenWriterDecorator
	{
		/// <summary>Token character.</summary>
		private const char SINGLE_QUOTE = '\'';
		
		public IgnoreCharactersFilter(IValueWriter writer)
			: base(writer)
		{
		}
		
		/// <summary>
		/// A character literal keeps its quotes but loses its contents, so 'a' and 'b' produce the
		/// same text. Other literals pass unchanged.
		/// </summary>
		public override void  append(string text, char quote)
		{
			base.append(quote == SINGLE_QUOTE ? "" : text, quote);
		}
	}
}

#pragma warning restore 1591
