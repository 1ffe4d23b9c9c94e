/*
 * Forwards every received line unchanged to the wrapped receiver; subclasses such as
 * BlockMarkedListener override Receive to drop lines and call the base for the rest.
 */
#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	using System;

	/// <summary> Passes received lines on to a decorated receiver.</summary>
	internal class DecoratingListener : System.Object, IBlockReceiver
	{
		/// <summary>Decorated receiver.</summary>
		private readonly IBlockReceiver decorated;
		
		public DecoratingListener(IBlockReceiver decorated)
		{
			Assert.Require(decorated != null, "decorated can't be null");
			
			this.decorated = decorated;
		}
		
		public virtual void Receive(int number, FingerprintBuilder line)
		{
			decorated.Receive(number, line);
		}
	}
}

#pragma warning restore 1591
