namespace au.com.rendaro.simian
{
	#region Imports

	using System;
	using java.io;

	#endregion

	/// <summary> A bit like a java.io.StreamTokenizer but where everything is configurable.</summary>
	internal sealed class Tokenizer : System.Object
	{
		/// <summary>End of input sentinel.</summary>
		public const int EndOfInput = - 1;
		
		/// <summary>End of line sentinel.</summary>
		public const int NewLine = '\n';
		
		/// <summary>Number sentinel.</summary>
		public const int NumberToken = - 2;
		
		/// <summary>Word sentinel.</summary>
		public const int WordToken = - 3;
		
		/// <summary>Unknown sentinel.</summary>
		private const int UNKNOWN = - 4;
		
		private const int MAX = 0x7fffffff;
		
		private const int SIZE = 0x7ffffffe;
		
		/// <summary>Character type flags.</summary>
		private byte[] flags;
		
		/// <summary>Character type lookup bits.</summary>
		private const byte WORD_START = 1;
		
		/// <summary>Character type lookup bits.</summary>
		private const byte NUMBER_START = 2;
		
		/// <summary>Character type lookup bits.</summary>
		private const byte IDENTIFIER_START = 4;
		
		/// <summary>Character type lookup bits.</summary>
		private const byte SPECIAL_START = 8;
		
		/// <summary>Character type lookup bits.</summary>
		private const byte SYMBOL_START = 16;
		
		/// <summary>Character buffer.</summary>
		private char[] buf;
		
		private int limit;
		
		/// <summary>Current token value.</summary>
		public int currentToken;
		
		/// <summary>Extracted number value.</summary>
		public double NumberValue;
		
		/// <summary>Extracted word value.</summary>
		public string TokenText;
		
		/// <summary>Current line number.</summary>
		private int lineNumber;
		
		/// <summary>Reader to parse characters from.</summary>
		private readonly java.io.Reader reader;
		
		/// <summary>White space inside a literal is kept; when off it is dropped from the literal.</summary>
		private bool keepWhitespace;
		
		/// <summary>Where '/' has no flag, "//" and "/* */" are comments; their line breaks still
		/// come back as <see cref="NewLine"/>.</summary>
		private bool keepNewlines;
		
		/// <summary>Symbol characters come back as themselves; when off each starts a comment to the
		/// end of the line.</summary>
		private bool returnSymbols;
		
		/// <summary>A doubled quote stays inside the literal, as in 'it''s'.</summary>
		private bool returnStrings;
		
		/// <summary>Set after a carriage return, so that a following line feed is skipped.</summary>
		private bool afterCarriageReturn;
		
		/// <summary>One character read ahead and pushed back, or <see cref="UNKNOWN"/>.</summary>
		private int pushedBack = UNKNOWN;
		
		/// <summary>Set inside a "/* */" comment that runs over a line break.</summary>
		private bool inComment;
		
		/// <summary> Constructs a simple tokenizer.
		/// 
		/// </summary>
		/// <param name="r">the java.io.Reader to parse.
		/// </param>
		public Tokenizer(java.io.Reader r)
		{
			// The line count starts at 1, and the class table covers character values 0 to 255
			// only.
			buf = new char[20];
			limit = MAX;
			lineNumber = 1;
			flags = new byte[256];
			currentToken = UNKNOWN;
			
			// A null reader is rejected before any character classes are set up.
			if (r == null)
			{
				throw new java.lang.NullPointerException();
			}
			
			reader = r;
			// The default table has ASCII letters and 160 to 255 as identifiers, 0 to 32 as words,
			// '/' as a symbol, both quotes as special, and digits, '.' and '-' as number
			// characters.
			SetIdentifierRange('a', 'z');
			SetIdentifierRange('A', 'Z');
			SetIdentifierRange(160, 255);
			SetWordRange(0, 32);
			SetSymbolChar('/');
			SetSpecialChar('"');
			SetSpecialChar('\'');
			SetNumberChars();
		}
		
		public void SetKeepWhitespace(bool flag)
		{
			keepWhitespace = flag;
		}
		
		/// <summary> Gets the current line number.</summary>
		public int GetLineCount()
		{
			return lineNumber;
		}
		
		/// <summary> Clears the character type lookup table.</summary>
		public void ClearCharClasses()
		{
			int i = flags.Length;
			// Every entry is set to zero, so afterwards no character belongs to any class until a
			// range is set again.
			while (--i >= 0)
			{
				flags[i] = 0;
			}
		}
		
		/// <summary> Adds the identifier flag to a range of character values.
		/// 
		/// </summary>
		/// <param name="low">low character value in range.
		/// 
		/// </param>
		/// <param name="high">high character value in range.
		/// </param>
		public void SetIdentifierRange(int low, int high)
		{
			// The range is clamped to the table. For example, (200, 300) becomes (200, 255). If
			// low exceeds high after clamping, nothing changes.
			if (low < 0)
			{
				low = 0;
			}
			
			if (high >= flags.Length)
			{
				high = flags.Length - 1;
			}
			
			while (low <= high)
			{
				// The identifier bit is ORed in, so existing flags such as the number flag on
				// digits are kept.
				flags[low++] |= IDENTIFIER_START;
			}
		}
		
		public void SetReturnStrings(bool flag)
		{
			returnStrings = flag;
		}
		
		/// <summary> Sets the word flag on a range of character values.
		/// 
		/// </summary>
		/// <param name="low">low character value in range.
		/// 
		/// </param>
		/// <param name="high">high character value in range.
		/// </param>
		public void SetWordRange(int low, int high)
		{
			if (low < 0)
			{
				low = 0;
			}
			
			if (high >= flags.Length)
			{
				high = flags.Length - 1;
			}
			
			while (low <= high)
			{
				// Unlike SetIdentifierRange, this assigns the flag and replaces every earlier flag
				// in the range.
				flags[low++] = WORD_START;
			}
		}
		
		/// <summary> Adds the number flag to the digits, the dot and the minus sign.</summary>
		public void SetNumberChars()
		{
			for (int i = '0'; i <= '9'; i++)
			{
				flags[i] |= NUMBER_START;
			}
			
			// '.' and '-' get the number flag as well as the digits.
			flags['.'] |= NUMBER_START;
			flags['-'] |= NUMBER_START;
		}
		
		public void SetReturnSymbols(bool flag)
		{
			returnSymbols = flag;
		}
		
		public void SetKeepNewlines(bool flag)
		{
			keepNewlines = flag;
		}
		
		/// <summary> Clears the type flags of a character value.
		/// 
		/// </summary>
		/// <param name="ch">the character to change.
		/// </param>
		public void ClearChar(int ch)
		{
			// Values outside 0 to 255 are silently ignored, here and in SetSymbolChar and
			// SetSpecialChar.
			if (ch >= 0 && ch < flags.Length)
			{
				flags[ch] = 0;
			}
		}
		
		/// <summary> Sets a symbol flag.
		/// 
		/// </summary>
		/// <param name="ch">the character to change.
		/// </param>
		public void SetSymbolChar(int ch)
		{
			if (ch >= 0 && ch < flags.Length)
			{
				// The assignment replaces every other flag on the character.
				flags[ch] = SYMBOL_START;
			}
		}
		
		/// <summary> Sets a special character flag.
		/// 
		/// </summary>
		/// <param name="ch">the character to change.
		/// </param>
		public void SetSpecialChar(int ch)
		{
			if (ch >= 0 && ch < flags.Length)
			{
				flags[ch] = SPECIAL_START;
			}
		}
		
		/// <summary> Gets the next character from the source, turning each line
		/// break into a single <see cref="NewLine"/>.
		/// 
		/// </summary>
		/// <returns> the next character from the source.
		/// </returns>
		private int ReadChar()
		{
			int ch = reader.read();
			
			// A line feed straight after a carriage return is swallowed, so CRLF counts as one
			// line. "\r\r" still counts as two.
			if (afterCarriageReturn)
			{
				if (ch == NewLine)
					ch = reader.read();
				
				afterCarriageReturn = false;
			}
			
			if (ch == NewLine)
			{
				// The line number is advanced as the break is read, so GetLineCount already
				// reports the next line.
				lineNumber += 1;
				return NewLine;
			}
			
			if (ch == '\r')
			{
				afterCarriageReturn = true;
				lineNumber += 1;
				return NewLine;
			}
			
			return ch;
		}
		
		/// <summary> Reads the next token from the source.
		/// 
		/// </summary>
		/// <returns> <see cref="WordToken"/>, <see cref="NumberToken"/>, <see cref="NewLine"/>, a quote
		/// character for a literal, <see cref="EndOfInput"/>, or any other character as itself.
		/// </returns>
		public int NextToken()
		{
			TokenText = null;
			for (;;)
			{
				int ch = Read();
				if (inComment)
				{
					// A "/* */" comment is skipped, but each line break in it still ends a line.
					if (ch == '*' && ReadIf('/'))
					{
						inComment = false;
					}
					else if (ch == NewLine || ch == EndOfInput)
					{
						return currentToken = ch;
					}
					
					continue;
				}
				
				if (ch == NewLine || ch == EndOfInput)
				{
					return currentToken = ch;
				}
				
				// Characters above the table are identifier characters.
				int type = ch < flags.Length ? flags[ch] : IDENTIFIER_START;
				if ((type & WORD_START) != 0)
				{
					continue;
				}
				
				if ((type & IDENTIFIER_START) != 0)
				{
					return currentToken = ReadWord(ch);
				}
				
				// '-' or '.' starts a number only straight before a digit.
				if ((type & NUMBER_START) != 0 && (IsDigit(ch) || IsDigit(Peek())))
				{
					return currentToken = ReadNumber(ch);
				}
				
				if ((type & SPECIAL_START) != 0)
				{
					return currentToken = ReadLiteral(ch);
				}
				
				if ((type & SYMBOL_START) != 0 && !returnSymbols)
				{
					SkipLine();
					continue;
				}
				
				if (ch == '/' && type == 0 && keepNewlines)
				{
					if (ReadIf('/'))
					{
						SkipLine();
						continue;
					}
					
					if (ReadIf('*'))
					{
						inComment = true;
						continue;
					}
				}
				
				return currentToken = ch;
			}
		}
		
		/// <summary> Reads a word of identifier characters and digits.</summary>
		private int ReadWord(int ch)
		{
			int length = 0;
			do
			{
				Store(length++, ch);
				ch = Read();
			}
			while (ch > 255 || (ch >= 0 && ((flags[ch] & IDENTIFIER_START) != 0 || IsDigit(ch))));
			
			pushedBack = ch;
			TokenText = new string(buf, 0, length);
			return WordToken;
		}
		
		/// <summary> Reads a number: an optional '-', digits, and a fraction after a '.'.</summary>
		private int ReadNumber(int ch)
		{
			bool negative = ch == '-';
			if (negative)
			{
				ch = Read();
			}
			
			double value = 0;
			double scale = 1;
			while (IsDigit(ch))
			{
				value = value * 10 + (ch - '0');
				ch = Read();
			}
			
			if (ch == '.')
			{
				ch = Read();
				while (IsDigit(ch))
				{
					value = value * 10 + (ch - '0');
					scale *= 10;
					ch = Read();
				}
			}
			
			pushedBack = ch;
			NumberValue = negative ? -value / scale : value / scale;
			return NumberToken;
		}
		
		/// <summary> Reads a literal up to the same quote, or to the end of the line when unclosed.
		/// A backslash escapes the next character, unless a doubled quote stays inside a string
		/// (returnStrings); both are kept as written.</summary>
		private int ReadLiteral(int quote)
		{
			int length = 0;
			for (;;)
			{
				int ch = Read();
				if (ch == NewLine || ch == EndOfInput)
				{
					// An unclosed literal ends with its line, and the line break comes back next.
					pushedBack = ch;
					break;
				}
				
				if (ch == quote)
				{
					if (!returnStrings || !ReadIf(quote))
					{
						break;
					}
					
					Store(length++, ch);
				}
				else if (ch == '\\' && !returnStrings)
				{
					// The escaped character is kept, unless it is a line break.
					Store(length++, ch);
					ch = Read();
					if (ch == NewLine || ch == EndOfInput)
					{
						pushedBack = ch;
						break;
					}
				}
				
				if (keepWhitespace || ch > ' ')
				{
					Store(length++, ch);
				}
			}
			
			TokenText = new string(buf, 0, length);
			return quote;
		}
		
		/// <summary> Skips to the end of the line; the line break comes back as the next token.</summary>
		private void SkipLine()
		{
			int ch;
			do
			{
				ch = Read();
			}
			while (ch != NewLine && ch != EndOfInput);
			
			pushedBack = ch;
		}
		
		/// <summary> Stores a character in the buffer, growing it when full.</summary>
		private void Store(int index, int ch)
		{
			if (index >= buf.Length)
			{
				Array.Resize(ref buf, buf.Length * 2);
			}
			
			buf[index] = (char) ch;
		}
		
		private static bool IsDigit(int ch)
		{
			return ch >= '0' && ch <= '9';
		}
		
		/// <summary> Gets the next character, the pushed-back one first.</summary>
		private int Read()
		{
			int ch = pushedBack;
			if (ch == UNKNOWN)
			{
				return ReadChar();
			}
			
			pushedBack = UNKNOWN;
			return ch;
		}
		
		/// <summary> Looks at the next character without taking it.</summary>
		private int Peek()
		{
			return pushedBack = Read();
		}
		
		/// <summary> Takes the next character if it is the expected one.</summary>
		private bool ReadIf(int expected)
		{
			if (Peek() != expected)
			{
				return false;
			}
			
			pushedBack = UNKNOWN;
			return true;
		}
		
		/// <summary> Clears the type flags of a range of character values.
		/// 
		/// </summary>
		/// <param name="low">low character value in range.
		/// 
		/// </param>
		/// <param name="high">high character value in range.
		/// </param>
		public void ClearRange(int low, int high)
		{
			if (low < 0)
			{
				low = 0;
			}
			
			if (high >= flags.Length)
			{
				high = flags.Length - 1;
			}
			
			while (low <= high)
			{
				flags[low++] = 0;
			}
		}
	}
}
