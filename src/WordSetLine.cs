#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	using java.util;

	/// <summary>
	/// Filter built over a required set of words.
	/// </summary>
	internal sealed class WordSetLine : TokenWriterDecorator
	{
		/// <summary>Word list to use.</summary>
		private readonly java.util.Set words;
		
		/// <summary> Constructs a token filter over the specified set of words.
		/// 
		/// </summary>
		/// <param name="words">the set of words.
		/// </param>
		public WordSetLine(java.util.Set words, IValueWriter writer)
			: base(writer)
		{
			Assert.Require(words != null, "words can't be null");
			
			this.words = words;
		}
		
		/// <summary>Words in the set are dropped; all others pass on.</summary>
		public override void  append(string s, int rep)
		{
			if (!words.contains(s))
			{
				base.append(s, rep);
			}
		}
	}
}

#pragma warning restore 1591
