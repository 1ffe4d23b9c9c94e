/*
 * Builds the plain-text parser, handing it the receiver as WrapWithIgnoreBlocks returns it for the
 * given options.
 */
#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	internal sealed class TextParserFactory : ParserFactoryBase
	{
		internal TextParserFactory()
		{
		}
		
		public override IParser createParser(IBlockReceiver listener, Options options)
		{
			return new TextParser(WrapWithIgnoreBlocks(listener, options));
		}
		
		/// <summary> Parser for plain text.</summary>
		private sealed class TextParser : TokenParserBase
		{
			public TextParser(IValueWriter writer)
				: base(writer)
			{
			}
			
			public override int Parse(java.io.Reader reader)
			{
				Tokenizer tokenizer = new Tokenizer(reader);
				// After the reset only ASCII letters and digits form words, so accented letters
				// come back as single characters.
				tokenizer.ClearCharClasses();
				tokenizer.SetIdentifierRange('a', 'z');
				tokenizer.SetIdentifierRange('A', 'Z');
				tokenizer.SetIdentifierRange('0', '9');
				tokenizer.SetReturnStrings(true);
				// Control characters, space, quotes and the listed punctuation are skipped, so "a,
				// b" and a b give the same text.
				tokenizer.SetWordRange(0, 32);
				tokenizer.SetWordRange('!', '!');
				tokenizer.SetWordRange('"', '"');
				tokenizer.SetWordRange('\'', '\'');
				tokenizer.SetWordRange('.', '.');
				tokenizer.SetWordRange(':', ';');
				tokenizer.SetWordRange('?', '?');
				tokenizer.SetWordRange(',', ',');
				
				return ParseTokens(tokenizer);
			}
		}
	}
}

#pragma warning restore 1591
