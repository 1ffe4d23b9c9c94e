/*
 * Declares one operation that reduces a long value to an int hash.
 */
using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	internal interface IHasher
	{
		int Hash(long value);
	}
}
