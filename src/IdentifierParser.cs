#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	internal sealed class IdentifierParser : TokenParserBase
	{
		// False for Visual Basic, which has no C comments and no backslash escapes, and doubles a
		// quote inside a string.
		private readonly bool cStyle;

		public IdentifierParser(IValueWriter writer)
			: this(writer, true)
		{
		}

		public IdentifierParser(IValueWriter writer, bool cStyle)
			: base(writer)
		{
			this.cStyle = cStyle;
		}
		
		public override int Parse(java.io.Reader reader)
		{
			Tokenizer tokenizer = new Tokenizer(reader);
			// Number flags are ORed onto the constructor defaults. The ClearChar('.') below later
			// removes the dot again.
			tokenizer.SetNumberChars();
			// Underscore, '#' and '$' become identifier characters in addition to letters.
			tokenizer.SetIdentifierRange('_', '_');
			tokenizer.SetIdentifierRange('#', '#');
			tokenizer.SetIdentifierRange('$', '$');
			tokenizer.SetReturnSymbols(true);
			tokenizer.SetKeepNewlines(cStyle);
			tokenizer.SetReturnStrings(!cStyle);
			// ';' is reclassified with the word flag, which replaces any flags it had before.
			tokenizer.SetWordRange(';', ';');
			// These calls must follow SetNumberChars and the constructor defaults. Otherwise '.'
			// would keep its number flag and '/' its symbol flag.
			tokenizer.ClearChar('.');
			tokenizer.ClearChar('/');
			
			return ParseTokens(tokenizer);
		}
	}
}

#pragma warning restore 1591
