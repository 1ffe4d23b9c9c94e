/*
 * Keeps a line going across breaks until its square brackets balance.
 */
#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	internal sealed class BracketLine : DelimitedLine
	{
		public BracketLine(IValueWriter writer)
			: base('[', ']', writer)
		{
		}
	}
}

#pragma warning restore 1591
