#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Value-writer decorator built around the given writer.
	/// </summary>
	internal sealed class IgnoreSubtypeNamesFilter : TokenWriterDecorator
	{
		public IgnoreSubtypeNamesFilter(IValueWriter writer)
			: base(writer)
		{
		}
		
		/// <summary>
		/// A type name is cut at its last capital that a lower-case letter follows, so FilterReader and
		/// URLReader are written as Reader; a type name with no such capital (SEVERE, URL) and other words pass unchanged.
		/// </summary>
		public override void  append(string text, int mode)
		{
			if (mode == IValueWriter.ModeTypeName)
			{
				int start = java.lang.String.instancehelper_length(text) - 1;
				while (start > 0 && !(java.lang.Character.isUpperCase(java.lang.String.instancehelper_charAt(text, start)) && start + 1 < java.lang.String.instancehelper_length(text) && java.lang.Character.isLowerCase(java.lang.String.instancehelper_charAt(text, start + 1))))
				{
					start--;
				}
				text = java.lang.String.instancehelper_substring(text, start);
			}
			base.append(text, mode);
		}
	}
}

#pragma warning restore 1591
