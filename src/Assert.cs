/*
 * Turns broken preconditions into java.lang.IllegalStateException for the rest of the program. The
 * class is static-only, and its private constructor throws if it is ever reached.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	sealed class Assert : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Assert()
		{
			Assert.Fail("Constructor should not be called");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.IllegalStateException"
		})]
		public static void Require(bool @b, string message)
		{
			if (!@b)
			{
				Assert.Fail(message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.IllegalStateException"
		})]
		public static void Fail(string message)
		{
			throw new global::java.lang.IllegalStateException(message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.IllegalStateException"
		})]
		public static void FailWithCause(global::System.Exception source)
		{
			// The exception carries no message of its own. The source exception is attached as its
			// cause, so the first error and its trace travel with it.
			global::java.lang.IllegalStateException ise = new global::java.lang.IllegalStateException();
			ise.initCause(source);
			throw ise;
		}
	}
}
