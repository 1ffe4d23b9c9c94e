#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary> Base for parsers that feed tokens from a tokenizer to the value writer.</summary>
	internal abstract class TokenParserBase : TokenWriterDecorator, IParser
	{
		public TokenParserBase(IValueWriter writer)
			: base(writer)
		{
		}
		
		public abstract int Parse(java.io.Reader reader);
		
		/// <summary> Writes all tokens of the tokenizer, line by line.
		/// 
		/// </summary>
		/// <param name="tokenizer">the tokenizer to read from.
		/// 
		/// </param>
		/// <returns> the line count at the end of input.
		/// </returns>
		public int ParseTokens(Tokenizer tokenizer)
		{
			// White space inside literals is kept, and every token is routed to the matching
			// append overload of this decorator chain.
			Assert.Require(tokenizer != null, "tokenizer can't be null");
			
			tokenizer.SetKeepWhitespace(true);
			// Starting a line before the loop ensures the first line has a buffer even when the
			// input is empty.
			startLine(tokenizer.GetLineCount());
			
			int token;
			while ((token = tokenizer.NextToken()) != Tokenizer.EndOfInput)
			{
				switch (token)
				{
					case Tokenizer.WordToken:
						append(tokenizer.TokenText, IValueWriter.ModeUnclassified);
						break;
						
					case Tokenizer.NumberToken:
						append(tokenizer.NumberValue);
						break;
						
					case Tokenizer.NewLine:
						// The tokenizer has already counted the newline, so the new line takes the
						// following number.
						flushLine();
						startLine(tokenizer.GetLineCount());
						break;
						
					case '"':
					case '\'':
						// The token code for a quoted string is its quote character, which is
						// passed on to wrap the text.
						append(tokenizer.TokenText, (char) token);
						break;
						
					default:
						append((char) token);
						break;
				}
			}
			
			// This flushes a final line that has no trailing newline, then ends it as a line break
			// would, so a line still held open by a delimiter is flushed too.
			flushLine();
			startLine(tokenizer.GetLineCount());
			flushLine();
			
			// Returns the line count. It is one more than the number of line breaks read, so empty
			// input returns 1.
			return tokenizer.GetLineCount();
		}
	}
}

#pragma warning restore 1591
