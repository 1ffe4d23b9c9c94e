using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Forwards every value unchanged, so subclasses override only the calls they need to change.
	/// </summary>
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
			Assert.Require(decorated != null, "decorated can't be null");
			this.decorated = decorated;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void A(int value)
		{
			this.decorated.A(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void A(double value)
		{
			this.decorated.A(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void A(string text, int value)
		{
			this.decorated.A(text, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void A(string text, char value)
		{
			this.decorated.A(text, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void A(char value)
		{
			this.decorated.A(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void A()
		{
			this.decorated.A();
		}
	}
}
