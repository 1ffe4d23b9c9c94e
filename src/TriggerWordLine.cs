#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	using java.util;

	/// <summary> Token filter driven by a set of trigger words.
	/// </summary>
	internal sealed class TriggerWordLine : TokenWriterDecorator
	{
		/// <summary>Trigger words.</summary>
		private readonly java.util.Set triggerWords;
		
		/// <summary>Filtering enabled flag.</summary>
		private bool filtering;
		
		/// <summary> Constructs a trigger word token filter.
		/// 
		/// </summary>
		/// <param name="triggerWords">the trigger words.
		/// </param>
		public TriggerWordLine(IValueWriter writer, java.util.Set triggerWords)
			: base(writer)
		{
			// The trigger set is required. An empty set is allowed.
			Assert.Require(triggerWords != null, "triggerWords can't be null");
			
			this.triggerWords = triggerWords;
		}
		
		/// <summary>
		/// A trigger word turns filtering on: it and the rest of its line are dropped.
		/// </summary>
		public override void  append(string s, int rep)
		{
			if (triggerWords.contains(s))
			{
				filtering = true;
			}
			
			if (!filtering)
			{
				base.append(s, rep);
			}
		}
		
		public override void  append(double n)
		{
			if (!filtering)
			{
				base.append(n);
			}
		}
		
		public override void  append(string s, char q)
		{
			if (!filtering)
			{
				base.append(s, q);
			}
		}
		
		public override void  append(char c)
		{
			if (!filtering)
			{
				base.append(c);
			}
		}
		
		/// <summary>The end of the line ends filtering; the line break itself is passed on.</summary>
		public override void  flushLine()
		{
			filtering = false;
			base.flushLine();
		}
	}
}

#pragma warning restore 1591
