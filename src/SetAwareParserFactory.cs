/*
 * Extends the base chain with bracket, curly-brace and modifier filters. It then wraps everything
 * in a TriggerWordLine built from the restricted word set, which receives tokens first.
 */
using java.util;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	abstract class SetAwareParserFactory : ParserFactoryBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SetAwareParserFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal IValueWriter BuildFilterChain(IBlockReceiver receiver, Options options, Set modifiers, Set restricted)
		{
			Assert.Require(options != null, "options can't be null");
			IValueWriter parser = BuildBaseChain(receiver, options);
			if (options.hasOption(Option.BALANCE_SQUARE_BRACKETS))
			{
				parser = new BracketLine(parser);
			}
			// Balancing curly braces takes precedence over ignoring them, so with both options set
			// only BraceLine is added.
			if (options.hasOption(Option.BALANCE_CURLY_BRACES))
			{
				parser = new BraceLine(parser);
			}
			else if (options.hasOption(Option.IGNORE_CURLY_BRACES))
			{
				parser = new IgnoreCurlyBracesFilter(parser);
			}
			if (options.hasOption(Option.IGNORE_MODIFIERS))
			{
				parser = new WordSetLine(modifiers, parser);
			}
			return new TriggerWordLine(parser, restricted);
		}
	}
}
