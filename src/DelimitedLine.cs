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
		
		/// <summary> Constructs a token filter for the given opening and closing tokens.
		/// </summary>
		/// <param name="open">the opening token.
		/// 
		/// </param>
		/// <param name="close">the closing token.
		/// </param>
		public DelimitedLine(char open, char close, IValueWriter wildcardHandler)
			: base(wildcardHandler)
		{
			// The delimiters are fixed at construction; subclasses pass them as character pairs.
			OPEN = open;
			CLOSE = close;
		}
		
		private bool isBalanced()
		{
			return depth > 0;
		}
	}
}

#pragma warning restore 1591
