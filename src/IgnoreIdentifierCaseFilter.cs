#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal sealed class IgnoreIdentifierCaseFilter : TokenWriterDecorator
	{
		public IgnoreIdentifierCaseFilter(IValueWriter writer)
			: base(writer)
		{
		}
		
		/// <summary>
		/// Every identifier (a type name, a variable name or an unclassified word) is written in
		/// lower case. Keywords and primitive types pass unchanged.
		/// </summary>
		public override void  append(string text, int mode)
		{
			bool identifier = mode == IValueWriter.ModeUnclassified || mode == IValueWriter.ModeTypeName || mode == IValueWriter.ModeVariableName;
			base.append(identifier ? java.lang.String.instancehelper_toLowerCase(text) : text, mode);
		}
	}
}

#pragma warning restore 1591
