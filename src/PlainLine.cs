#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal sealed class PlainLine : TokenWriterDecorator
	{
		public PlainLine(IValueWriter wildcardHandler)
			: base(wildcardHandler)
		{
		}
	}
}

#pragma warning restore 1591
