/*
 * Reads text from a Reader and returns an int; may throw java.io.IOException.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	public interface IParser
	{
		[Throws(new string[] { "java.io.IOException" })]
		int Parse(java.io.Reader reader);
	}
}
