#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal sealed class QuoteLine : TokenWriterDecorator
	{
		/// <summary>Token character.</summary>
		private const char SINGLE_QUOTE = '\'';
		
		public QuoteLine(IValueWriter wildcardHandler)
			: base(wildcardHandler)
		{
		}
	}
}

#pragma warning restore 1591
