using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	public interface IBlockReceiver
	{
		/// <summary>
		/// Called once per line with its line number and the fingerprint built for it.
		/// </summary>
		void Receive(int lineNumber, au.com.rendaro.simian.FingerprintBuilder fingerprint);
	}
}
