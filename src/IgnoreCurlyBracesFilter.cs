#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal sealed class IgnoreCurlyBracesFilter : TokenWriterDecorator
	{
		public IgnoreCurlyBracesFilter(IValueWriter writer)
			: base(writer)
		{
		}
		
		/// <summary>
		/// Curly braces are dropped, so a line holding only a brace is left empty and does not
		/// count.
		/// </summary>
		public override void  append(char c)
		{
			if (c != '{' && c != '}')
			{
				base.append(c);
			}
		}
	}
}

#pragma warning restore 1591
