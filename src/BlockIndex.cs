using java.util;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	sealed partial class BlockIndex : java.lang.Object
	{
		/// <summary>
		/// Keys are block hashes, and each key maps to the list of blocks that share that hash.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private BlockMap map = new BlockMap();

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int threshold;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BlockIndex(int threshold)
		{
			this.threshold = threshold;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(Block block)
		{
			Assert.Require(block != null, "block can't be null");
			// Blocks with the same hash go to one list, which is what makes them candidates for a
			// duplicate set.
			long key = block.GetHash();
			BlockList blocks = (BlockList)map.G(key);
			if (blocks == null)
			{
				blocks = new BlockList();
				map.A(key, blocks);
			}
			blocks.AddBlock(block);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Prune()
		{
			BlockMapIterator iter = map.H();
			while (iter.B())
			{
				iter.E();
				BlockList blocks = (BlockList)iter.G();
				if (!blocks.HasBlocks())
				{
					blocks.Clear();
					iter.C();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool Report(AuditListener listener)
		{
			bool result = false;
			BlockMapIterator iter = map.H();
			while (iter.B())
			{
				iter.E();
				BlockList blocksAtKey = (BlockList)iter.G();
				bool reportable = false;
				Iterator iter2 = blocksAtKey.GetIterator();
				while (iter2.hasNext())
				{
					// A set is reported only if at least one block in it has no parents; sets made
					// wholly of parented blocks are skipped.
					if (!((Block)iter2.next()).HasParents())
					{
						reportable = true;
						break;
					}
				}
				if (!reportable)
				{
					continue;
				}
				// Each reported set is framed by startSet and endSet, with the threshold as its
				// size.
				listener.startSet(threshold);
				iter2 = blocksAtKey.GetIterator();
				while (iter2.hasNext())
				{
					Block block = (Block)iter2.next();
					SourceFile sourceFile = block.GetSourceFile();
					// Every block in the set is passed on, parented ones included, with the parent
					// flag so the listener can tell them apart.
					listener.block(sourceFile, block.GetStartLine(), block.GetEndLine(), block.HasParents());
					sourceFile.A();
				}
				listener.endSet();
				// True once any set has been reported.
				result = true;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Reset()
		{
			BlockMapIterator iter = map.H();
			while (iter.B())
			{
				iter.E();
				BlockList blocks = (BlockList)iter.G();
				blocks.Clear();
			}
			// The lists are cleared before the map itself is emptied.
			map.A();
		}

		public int GetThreshold()
		{
			return threshold;
		}
	}
}
