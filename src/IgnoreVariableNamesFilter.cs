#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal class IgnoreVariableNamesFilter : TokenWriterDecorator
	{
		/// <summary>Token character.</summary>
		private const char UNDERSCORE = '_';
		
		public IgnoreVariableNamesFilter(IValueWriter writer)
			: base(writer)
		{
		}
		
		/// <summary>
		/// Every variable name (field, parameter or local) is written as '_' with its mode kept.
		/// Other words pass unchanged.
		/// </summary>
		public override void  append(string text, int mode)
		{
			base.append(mode == IValueWriter.ModeVariableName ? UNDERSCORE.ToString() : text, mode);
		}
	}
}

#pragma warning restore 1591
