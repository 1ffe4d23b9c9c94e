using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	/// <summary>
	/// A run of lines in one source file, identified by a hash; it can have up to two parent
	/// blocks.
	/// </summary>
	[SourceFile(null)]
	class Block : java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private SourceFile sourceFile;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int firstLineNumber;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int lastLineNumber;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private long hash;

		private Block @parent;

		private Block @child;

		private Block left;

		private Block right;

		/// <summary>
		/// The previous block of the same file becomes this block's parent in a chain, and this
		/// block its child.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Block(SourceFile sourceFile, int firstLineNumber, int lastLineNumber, long hash, Block previous)
		{
			Assert.Require(sourceFile != null, "sourceFile can't be null");
			this.sourceFile = sourceFile;
			this.firstLineNumber = firstLineNumber;
			this.lastLineNumber = lastLineNumber;
			this.hash = hash;
			// AddChild fails in the base class, so the links are set here directly.
			if (previous != null)
			{
				this.parent = previous;
				previous.child = this;
			}
		}

		public long GetHash()
		{
			return hash;
		}

		public bool IsOutermost()
		{
			return this.parent == null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasChild()
		{
			return this.GetChild() != null;
		}

		public Block GetChild()
		{
			return child;
		}

		/// <summary>
		/// True when this block lies inside a larger matching block, and then it is not reported on
		/// its own.
		/// </summary>
		public bool HasParents()
		{
			return this.left != null || this.right != null;
		}

		public SourceFile GetSourceFile()
		{
			return sourceFile;
		}

		public int GetStartLine()
		{
			return firstLineNumber;
		}

		public int GetEndLine()
		{
			return lastLineNumber;
		}

		/// <summary>
		/// Unlinks this block from its chain on both sides, so chains join only the blocks that
		/// are kept, and lets go of its parents once it is dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Unlink()
		{
			this.left = null;
			this.right = null;
			if (this.parent != null)
			{
				this.parent.child = null;
				this.parent = null;
			}
			if (this.child != null)
			{
				this.child.parent = null;
				this.child = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void AddChild(Block child)
		{
			// Base blocks cannot take children, so any call throws unless a subclass overrides it.
			Assert.Fail("No children");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void AddParent(Block superBlock)
		{
			Assert.Require(superBlock != null, "superBlock can't be null");
			// Fills left first and then right; a third parent throws.
			if (this.left == null)
			{
				this.left = superBlock;
			}
			else if (this.right == null)
			{
				this.right = superBlock;
			}
			else
			{
				Assert.Fail("Already two parents");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void RemoveParent(Block block)
		{
			Assert.Require(block != null, "block can't be null");
			// The block must be one of the two current parents, or this throws.
			if (this.left == block)
			{
				this.left = null;
			}
			else if (this.right == block)
			{
				this.right = null;
			}
			else
			{
				Assert.Fail("Not a parent");
			}
		}
	}
}
