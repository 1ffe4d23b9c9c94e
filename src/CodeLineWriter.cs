/*
 * Turns the token stream into one text line per source line and passes each non-empty one, with
 * its starting number, to the receiver. startLine must run first, because it creates the buffer
 * that the appends fill. A space goes only between a word and a following word or number, so the
 * tokens int, i, = and x give "int i=x".
 */
#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	using System;

	internal sealed class CodeLineWriter : System.Object, IValueWriter
	{
		/// <summary>Destination.</summary>
		private readonly IBlockReceiver listener;
		
		/// <summary>Current line buffer.</summary>
		private FingerprintBuilder buffer;
		
		/// <summary>Line number.</summary>
		private int number;
		
		/// <summary>Word seperator flag.</summary>
		private bool wordSeperator;
		
		/// <summary> Constructs a writer that passes completed lines
		/// to the specified listener.
		/// 
		/// </summary>
		/// <param name="listener">the destination.
		/// </param>
		public CodeLineWriter(IBlockReceiver listener)
		{
			Assert.Require(listener != null, "listener can't be null");
			
			this.listener = listener;
		}
		
		public void  startLine(int number)
		{
			this.buffer = new FingerprintBuilder();
			this.number = number;
			this.wordSeperator = false;
		}
		
		public void  append(double n)
		{
			if (wordSeperator)
			{
				buffer.Append(' ');
			}
			
			buffer.Append(n);
			wordSeperator = false;
		}
		
		public void  append(string s, int rep)
		{
			if (wordSeperator)
			{
				buffer.Append(' ');
			}
			
			buffer.Append(s);
			wordSeperator = true;
		}
		
		public void  append(string s, char q)
		{
			buffer.Append(q).Append(s).Append(q);
			wordSeperator = false;
		}
		
		public void  append(char c)
		{
			buffer.Append(c);
			wordSeperator = false;
		}
		
		public void  flushLine()
		{
			// An empty line, such as one whose tokens were all filtered out, is never sent.
			if (!buffer.IsEmpty())
			{
				listener.Receive(number, buffer);
			}
		}
	}
}

#pragma warning restore 1591
