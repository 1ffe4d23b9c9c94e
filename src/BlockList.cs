/*
 * Keeps blocks in a singly linked list of immutable nodes, each holding a non-null block and the
 * node after it. Adding pushes a new node in front of head, and the iterator walks from head along
 * the next links, so blocks come back newest first. Clear uses the same iterator to unlink each
 * block before it drops the list.
 */
namespace au.com.rendaro.simian;

internal sealed class BlockList : java.lang.Object
{
	internal sealed class BlockNode : java.lang.Object
	{
		private readonly BlockList.BlockNode next;

		private readonly Block block;

		public BlockNode(BlockList.BlockNode next, Block block)
		{
			Assert.Require(block != null, "block can't be null");
			this.next = next;
			this.block = block;
		}

		public bool HasNext()
		{
			return next != null;
		}

		public BlockList.BlockNode GetNext()
		{
			return next;
		}

		public Block GetBlock()
		{
			return block;
		}
	}

	internal sealed class BlockIterator : java.lang.Object, java.util.Iterator
	{
		private BlockList.BlockNode current;

		public BlockIterator(BlockList.BlockNode first)
		{
			current = first;
		}

		public void remove()
		{
			throw new java.lang.UnsupportedOperationException();
		}

		public bool hasNext()
		{
			return current != null;
		}

		public object next()
		{
			if (current != null)
			{
				Block block = current.GetBlock();
				// Advances before returning, so the next call sees the following node, or null
				// once the last block has been returned.
				current = current.GetNext();
				return block;
			}
			throw new java.util.NoSuchElementException();
		}
	}

	private BlockList.BlockNode head;

	public BlockList()
	{
	}

	public java.util.Iterator GetIterator()
	{
		return new BlockList.BlockIterator(head);
	}

	public void AddBlock(Block block)
	{
		Assert.Require(block != null, "block can't be null");
		// Prepending takes constant time; adding A and then B makes iteration yield B and then A.
		head = new BlockList.BlockNode(head, block);
	}

	public bool HasBlocks()
	{
		return head != null && head.HasNext();
	}

	public void Clear()
	{
		// Each block is unlinked before the list is dropped.
		java.util.Iterator iterator = GetIterator();
		while (iterator.hasNext())
		{
			((Block)iterator.next()).Unlink();
		}
		head = null;
	}
}
