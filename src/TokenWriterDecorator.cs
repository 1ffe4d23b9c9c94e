/*
 * Base decorator that forwards each IValueWriter call unchanged to the wrapped writer. Subclasses
 * override only the calls they filter or alter, and reach the next writer through base.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	[Implements(new string[]
	{
		"au.com.rendaro.simian.IValueWriter"
	})]
	[SourceFile(null)]
	class TokenWriterDecorator : java.lang.Object, IValueWriter
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private IValueWriter @decorated;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TokenWriterDecorator(IValueWriter decorated)
		{
			// A null target is refused at construction, so the forwarding calls can use it without
			// checking.
			Assert.Require(decorated != null, "decorated can't be null");
			this.decorated = decorated;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void startLine(int number)
		{
			this.decorated.startLine(number);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void append(double value)
		{
			this.decorated.append(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void append(string text, int mode)
		{
			this.decorated.append(text, mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void append(string text, char quote)
		{
			this.decorated.append(text, quote);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void append(char value)
		{
			this.decorated.append(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void flushLine()
		{
			// A subclass that overrides flushLine must still call through here, or the wrapped
			// writers never see the end of the line.
			this.decorated.flushLine();
		}
	}
}
