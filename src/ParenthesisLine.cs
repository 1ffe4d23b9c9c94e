/*
 * Keeps a line going across breaks until its parentheses balance again.
 */
#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	internal sealed class ParenthesisLine : DelimitedLine
	{
		public ParenthesisLine(IValueWriter writer)
			: base('(', ')', writer)
		{
		}
	}
}

#pragma warning restore 1591
