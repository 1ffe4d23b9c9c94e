#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal class IgnoreIdentifiersFilter : TokenWriterDecorator
	{
		/// <summary>Token character.</summary>
		private const char UNDERSCORE = '_';
		
		public IgnoreIdentifiersFilter(IValueWriter writer)
			: base(writer)
		{
		}
		
		/// <summary>
		/// Every identifier (a type name, a variable name or an unclassified word) is written as
		/// '_' with its mode kept. Keywords and primitive types pass unchanged.
		/// </summary>
		public override void  append(string text, int mode)
		{
			bool identifier = mode == IValueWriter.ModeUnclassified || mode == IValueWriter.ModeTypeName || mode == IValueWriter.ModeVariableName;
			base.append(identifier ? UNDERSCORE.ToString() : text, mode);
		}
	}
}

#pragma warning restore 1591
