/*
 * Builds the shared part of every parser's token pipeline as a stack of IValueWriter decorators
 * chosen from the options. The innermost writer is a CodeLineWriter over the block receiver, and
 * when IGNORE_BLOCKS is set that receiver is wrapped in a BlockMarkedListener. Each filter added
 * afterwards wraps the previous one, so the last one added receives tokens first. Subclasses
 * implement createParser and stack their own filters on top.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	[Implements(new string[]
	{
		"au.com.rendaro.simian.IParserFactory"
	})]
	public abstract class ParserFactoryBase : java.lang.Object, IParserFactory
	{
		[HideFromReflection]
		public abstract IParser createParser(IBlockReceiver receiver, Options options);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ParserFactoryBase()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal IValueWriter WrapWithIgnoreBlocks(IBlockReceiver receiver, Options options)
		{
			IBlockReceiver target = receiver;
			// When IGNORE_BLOCKS is set, its value must be a BlockMarkers instance or the cast
			// fails.
			if (options.hasOption(Option.IGNORE_BLOCKS))
			{
				target = new BlockMarkedListener(receiver, (BlockMarkers)options.getOption(Option.IGNORE_BLOCKS));
			}
			return new CodeLineWriter(target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal IValueWriter BuildBaseChain(IBlockReceiver receiver, Options options)
		{
			Assert.Require(options != null, "options can't be null");
			IValueWriter writer = this.WrapWithIgnoreBlocks(receiver, options);
			// Ignoring all literals adds one filter and skips the character, string and number
			// choices. Within each of those choices, ignoring the values outright takes precedence
			// over ignoring only their case.
			if (options.hasOption(Option.IGNORE_LITERALS))
			{
				writer = new IgnoreLiteralsFilter(writer);
			}
			else
			{
				if (options.hasOption(Option.IGNORE_CHARACTERS))
				{
					writer = new IgnoreCharactersFilter(writer);
				}
				else if (options.hasOption(Option.IGNORE_CHARACTER_CASE))
				{
					writer = new IgnoreCharacterCaseFilter(writer);
				}
				if (options.hasOption(Option.IGNORE_STRINGS))
				{
					writer = new IgnoreStringsFilter(writer);
				}
				else if (options.hasOption(Option.IGNORE_STRING_CASE))
				{
					writer = new IgnoreStringCaseFilter(writer);
				}
				if (options.hasOption(Option.IGNORE_NUMBERS))
				{
					writer = new IgnoreNumbersFilter(writer);
				}
			}
			// Identifiers follow the same rule: ignoring them entirely skips the case,
			// variable-name and subtype-name filters.
			if (options.hasOption(Option.IGNORE_IDENTIFIERS))
			{
				writer = new IgnoreIdentifiersFilter(writer);
			}
			else
			{
				if (options.hasOption(Option.IGNORE_IDENTIFIER_CASE))
				{
					writer = new IgnoreIdentifierCaseFilter(writer);
				}
				if (options.hasOption(Option.IGNORE_VARIABLE_NAMES))
				{
					writer = new IgnoreVariableNamesFilter(writer);
				}
				if (options.hasOption(Option.IGNORE_SUBTYPE_NAMES))
				{
					writer = new IgnoreSubtypeNamesFilter(writer);
				}
			}
			if (options.hasOption(Option.BALANCE_PARENTHESES))
			{
				// It is added last, so the parenthesis filter is outermost here and sees tokens
				// before the other filters of this chain.
				writer = new ParenthesisLine(writer);
			}
			return writer;
		}
	}
}
