#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Decorator parameterised by an opening and a closing token character, with a nesting depth
	/// counter.
	/// </summary>
	internal class DelimitedLine : TokenWriterDecorator
	{
		/// <summary>Opening token.</summary>
		private readonly char OPEN;
		
		/// <summary>Closing token.</summary>
		private readonly char CLOSE;
		
		/// <summary>Nesting depth.</summary>
		private int depth;
		
		/// <summary>Nothing written since the line started.</summary>
		private bool blank;
		
		/// <summary> Constructs a token filter for the given opening and closing tokens.
		/// </summary>
		/// <param name="open">the opening token.
		/// 
		/// </param>
		/// <param name="close">the closing token.
		/// </param>
		public DelimitedLine(char open, char close, IValueWriter writer)
			: base(writer)
		{
			// The delimiters are fixed at construction; subclasses pass them as character pairs.
			OPEN = open;
			CLOSE = close;
		}
		
		private bool isBalanced()
		{
			return depth > 0;
		}
		
		/// <summary>
		/// Inside the delimiters a line break goes on with the same line, so the new line the
		/// break starts is not started.
		/// </summary>
		public override void  startLine(int number)
		{
			blank = true;
			
			if (!isBalanced())
			{
				base.startLine(number);
			}
		}
		
		public override void  append(double n)
		{
			blank = false;
			base.append(n);
		}
		
		public override void  append(string s, int rep)
		{
			blank = false;
			base.append(s, rep);
		}
		
		public override void  append(string s, char q)
		{
			blank = false;
			base.append(s, q);
		}
		
		/// <summary>
		/// A closing token with none open, as after a blank line ended the line, counts for nothing.
		/// </summary>
		public override void  append(char c)
		{
			if (c == OPEN)
			{
				depth++;
			}
			else if (c == CLOSE && isBalanced())
			{
				depth--;
			}
			
			blank = false;
			base.append(c);
		}
		
		/// <summary>
		/// A line break inside the delimiters does not end the line. A blank line does, and so does
		/// the end of input, which flushes once more after the last line break; the count then
		/// starts again, so an unclosed delimiter is not carried on.
		/// </summary>
		public override void  flushLine()
		{
			if (isBalanced() && !blank)
			{
				return;
			}
			
			depth = 0;
			base.flushLine();
		}
	}
}

#pragma warning restore 1591
