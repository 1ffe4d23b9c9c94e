/*
 * Writes every number as a single '#' character, so lines differing only in numbers produce the
 * same text.
 */
#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	internal sealed class IgnoreNumbersFilter : TokenWriterDecorator
	{
		/// <summary>Token character.</summary>
		private const char HASH = '#';
		
		public IgnoreNumbersFilter(IValueWriter writer)
			: base(writer)
		{
		}
		
		public override void  append(double n)
		{
			append(HASH);
		}
	}
}

#pragma warning restore 1591
