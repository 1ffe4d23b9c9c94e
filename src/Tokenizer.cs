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
		
		private bool keepWhitespace;
		
		private bool keepNewlines;
		
		private bool returnSymbols;
		
		private bool returnStrings;
		
		/// <summary>Set after a carriage return, so that a following line feed is skipped.</summary>
		private bool afterCarriageReturn;
		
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
