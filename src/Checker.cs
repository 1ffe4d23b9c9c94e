/*
 * Connects an audit listener, an options object and a block index. Building a Checker tells the
 * listener that a check has started, and blocks are then added one at a time through AddBlock.
 * After that, check asks the index to report duplicates and then tells the listener that the check
 * has ended.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	public sealed class Checker : java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private AuditListener @listener;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private BlockIndex index;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Options @options;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Checker(AuditListener listener, Options options)
		{
			Assert.Require(listener != null, "listener can't be null");
			Assert.Require(options != null, "options can't be null");
			this.listener = listener;
			// The index keeps the threshold that is read here, so later changes to the options'
			// threshold do not reach it.
			this.index = new BlockIndex(options.getThreshold());
			this.options = options;
			this.listener.startCheck(this.options);
		}

		public Options getOptions()
		{
			return options;
		}

		public AuditListener getListener()
		{
			return this.listener;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool check()
		{
			bool result = this.index.Check(this.listener);
			this.listener.endCheck();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AddBlock(Block block)
		{
			Assert.Require(block != null, "block can't be null");
			this.index.Add(block);
		}
	}
}
