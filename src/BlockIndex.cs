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
			BlockList blocks = (BlockList)map.Get(key);
			if (blocks == null)
			{
				blocks = new BlockList();
				map.Put(key, blocks);
			}
			blocks.AddBlock(block);
		}

		/// <summary>
		/// Reports every duplicated set at its full length, the longest first; true when anything
		/// was reported.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Check(AuditListener listener)
		{
			Assert.Require(listener != null, "listener can't be null");
			Prune();
			// Runs one line longer are checked first, so the longest runs are reported first.
			BlockIndex longer = new BlockIndex(threshold + 1);
			bool joined = Join(longer);
			DropEnclosed();
			bool result = joined && longer.Check(listener);
			if (Report(listener))
			{
				result = true;
			}
			Reset();
			return result;
		}

		/// <summary>
		/// Walks each chain from its outermost block. Where a block and its child continue a
		/// duplicate in step, a block covering both is made and added to the longer index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool Join(BlockIndex longer)
		{
			bool joined = false;
			BlockMapIterator iter = map.GetIterator();
			while (iter.HasNext())
			{
				iter.Next();
				Iterator iter2 = ((BlockList)iter.GetValue()).GetIterator();
				while (iter2.hasNext())
				{
					Block block = (Block)iter2.next();
					if (!block.IsOutermost())
					{
						continue;
					}
					// Joined blocks form chains of their own, broken where a pair is not in step.
					Block previous = null;
					for (; block.HasChild(); block = block.GetChild())
					{
						Block child = block.GetChild();
						if (!InStep(block, child))
						{
							previous = null;
							continue;
						}
						previous = new Block(block.GetSourceFile(), block.GetStartLine(), child.GetEndLine(), HashCombiner.Combine(block.GetHash(), child.GetHash()), previous);
						block.AddParent(previous);
						child.AddParent(previous);
						longer.Add(previous);
						joined = true;
					}
				}
			}
			return joined;
		}

		/// <summary>
		/// True when another block of the block's set has a child with the same hash as its child.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool InStep(Block block, Block child)
		{
			Iterator iter = ((BlockList)map.Get(block.GetHash())).GetIterator();
			while (iter.hasNext())
			{
				Block other = (Block)iter.next();
				if (other != block && other.HasChild() && other.GetChild().GetHash() == child.GetHash())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Drops the sets that Report would skip before the longer runs are checked, so the blocks
		/// of every length are not all held at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DropEnclosed()
		{
			BlockMapIterator iter = map.GetIterator();
			while (iter.HasNext())
			{
				iter.Next();
				BlockList blocks = (BlockList)iter.GetValue();
				Iterator iter2 = blocks.GetIterator();
				bool enclosed = true;
				while (enclosed && iter2.hasNext())
				{
					enclosed = ((Block)iter2.next()).HasParents();
				}
				if (enclosed)
				{
					blocks.Clear();
					iter.Remove();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Prune()
		{
			BlockMapIterator iter = map.GetIterator();
			while (iter.HasNext())
			{
				iter.Next();
				BlockList blocks = (BlockList)iter.GetValue();
				if (!blocks.HasBlocks())
				{
					blocks.Clear();
					iter.Remove();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool Report(AuditListener listener)
		{
			bool result = false;
			BlockMapIterator iter = map.GetIterator();
			while (iter.HasNext())
			{
				iter.Next();
				BlockList blocksAtKey = (BlockList)iter.GetValue();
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
					sourceFile.MarkAudited();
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
			BlockMapIterator iter = map.GetIterator();
			while (iter.HasNext())
			{
				iter.Next();
				BlockList blocks = (BlockList)iter.GetValue();
				blocks.Clear();
			}
			// The lists are cleared before the map itself is emptied.
			map.Clear();
		}

		public int GetThreshold()
		{
			return threshold;
		}
	}
}
