/*
 * Builds an IParser from a block receiver and the given Options.
 */
using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	internal interface IParserFactory
	{
		au.com.rendaro.simian.IParser createParser(au.com.rendaro.simian.IBlockReceiver receiver, Options options);
	}
}
