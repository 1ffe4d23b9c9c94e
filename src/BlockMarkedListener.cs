#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Listener filter that tracks nesting depth between the start and end markers of the block.
	/// </summary>
	internal sealed class BlockMarkedListener : DecoratingListener
	{
		/// <summary>Block markers.</summary>
		private readonly BlockMarkers markers;
		
		/// <summary>Block tracking.</summary>
		private int depth;
		
		/// <summary> Constructs a block text filter.
		/// 
		/// </summary>
		/// <param name="listener">the listener to wrap.
		/// 
		/// </param>
		/// <param name="markers">the block markers.
		/// </param>
		public BlockMarkedListener(IBlockReceiver listener, BlockMarkers markers)
			: base(listener)
		{
			Assert.Require(markers != null, "markers can't be null");
			
			this.markers = markers;
		}
		
		private bool isWithinBlock()
		{
			return depth > 0;
		}
		
		/// <summary>
		/// Lines from a start marker to its end marker are dropped. A start marker inside a block
		/// nests, so the block ends only at the end marker that matches the outer start. Inside a
		/// block an end marker is looked for first, so a start and end of the same text pair up.
		/// </summary>
		public override void Receive(int number, FingerprintBuilder line)
		{
			if (isWithinBlock() && markers.isEnd(line))
			{
				depth--;
			}
			else if (markers.isStart(line))
			{
				depth++;
			}
			else if (!isWithinBlock())
			{
				base.Receive(number, line);
			}
		}
	}
}

#pragma warning restore 1591
