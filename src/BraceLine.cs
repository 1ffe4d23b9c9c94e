/*
 * Passes curly braces, with the writer, to DelimitedLine as its delimiter pair.
 */
namespace au.com.rendaro.simian;

internal sealed class BraceLine : DelimitedLine
{
	public BraceLine(IValueWriter writer) : base('{', '}', writer)
	{
	}
}
