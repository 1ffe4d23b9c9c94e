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
	}
}

#pragma warning restore 1591
