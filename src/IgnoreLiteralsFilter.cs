#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal sealed class IgnoreLiteralsFilter : TokenWriterDecorator
	{
		/// <summary>Token character.</summary>
		private const char UNDERSCORE = '_';
		
		public IgnoreLiteralsFilter(IValueWriter writer)
			: base(writer)
		{
		}
		
		/// <summary>
		/// Every number is written as a single '_', whatever its value.
		/// </summary>
		public override void  append(double n)
		{
			append(UNDERSCORE);
		}
		
		/// <summary>
		/// Every string or character literal is written as a single '_', quotes included, so "a",
		/// 'b' and 42 all produce the same text.
		/// </summary>
		public override void  append(string text, char quote)
		{
			append(UNDERSCORE);
		}
	}
}

#pragma warning restore 1591
