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
		public TriggerWordLine(IValueWriter wildcardHandler, java.util.Set triggerWords)
			: base(wildcardHandler)
		{
			// The trigger set is required. An empty set is allowed.
			Assert.Require(triggerWords != null, "triggerWords can't be null");
			
			this.triggerWords = triggerWords;
		}
	}
}

#pragma warning restore 1591
