namespace au.com.rendaro.simian;

internal sealed class BraceDelimitedParser : DelimitedLine
{
	/// <summary>
	/// Treats lines as delimited by curly braces, with '{' opening and '}' closing.
	/// </summary>
	public BraceDelimitedParser(IValueWriter writer) : base('{', '}', writer)
	{
	}
}
