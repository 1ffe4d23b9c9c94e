/*
 * Builds the Visual Basic token pipeline from word sets that are filled once, when the type is
 * first used. Tokens flow from an IdentifierParser through FilterSink, which drops single-quote
 * comments, and then through RegionAwareSink, which sets keyword spelling and token mode. They
 * then pass a block-word remover and reach the shared filter chain. Region words are either kept
 * as restricted words or, with IGNORE_REGIONS, left to a BlockMarkedListener built from the region
 * markers.
 */
using IKVM.Attributes;
using java.util;
using System.Runtime.CompilerServices;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	sealed class VisualBasicParserFactory : SetAwareParserFactory
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set reservedWords;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set typeNames;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set directivesWithRegions;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static BlockMarkers markers;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set directives;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set modifiers;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set blockWords;

		private const string REGION_START = "#Region";

		private const string REGION_END = "#End";

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal VisualBasicParserFactory()
		{
		}

		static VisualBasicParserFactory()
		{
			// The end marker is built as "#End Region", while the word sets below hold "#End"
			// alone.
			markers = new BlockMarkers(REGION_START, REGION_END + " Region");
			typeNames = new HashSet(Arrays.asList(new string[]
			{
				"Boolean",
				"Byte",
				"Char",
				"Date",
				"Decimal",
				"Double",
				"Integer",
				"Long",
				"Object",
				"Short",
				"Single",
				"String"
			}));
			modifiers = new HashSet(Arrays.asList(new string[]
			{
				"Ansi",
				"Alias",
				"Auto",
				"ByRef",
				"ByVal",
				"Class",
				"Const",
				"Delegate",
				"Default",
				"Dim",
				"Enum",
				"Event",
				"Friend",
				"Function",
				"Handles",
				"Inherits",
				"Interface",
				"Implements",
				"Let",
				"Lib",
				"Module",
				"MustInherit",
				"MustOverride",
				"NotInheritable",
				"NotOverridable",
				"Optional",
				"Overloads",
				"Overridable",
				"Overrides",
				"ParamArray",
				"Preserve",
				"Private",
				"Property",
				"Protected",
				"Public",
				"ReadOnly",
				"ReDim",
				"Shadows",
				"Shared",
				"Static",
				"Structure",
				"Sub",
				"SyncLock",
				"Unicode",
				"Variant",
				"WithEvents",
				"WriteOnly"
			}));
			reservedWords = new HashSet(Arrays.asList(new string[]
			{
				"AddHandler",
				"AddressOf",
				"And",
				"AndAlso",
				"As",
				"Call",
				"Case",
				"Catch",
				"DirectCast",
				"Do",
				"Each",
				"Else",
				"ElseIf",
				"Erase",
				"Error",
				"Exit",
				"Finally",
				"For",
				"Get",
				"GetType",
				"GoSub",
				"GoTo",
				"If",
				"In",
				"Is",
				"Like",
				"Loop",
				"Mod",
				"New",
				"Next",
				"Not",
				"Or",
				"OrElse",
				"RaiseEvent",
				"RemoveHandler",
				"Resume",
				"Return",
				"Select",
				"Set",
				"Step",
				"Stop",
				"Throw",
				"To",
				"Try",
				"TypeOf",
				"Until",
				"While",
				"When",
				"With",
				"Xor"
			}));
			blockWords = new HashSet(Arrays.asList(new string[]
			{
				"End",
				"Then"
			}));
			directives = new HashSet(Arrays.asList(new string[]
			{
				"Assembly",
				"Declare",
				"Imports",
				"Namespace",
				"On",
				"Option",
				"REM"
			}));
			// directivesWithRegions copies directives before the region words are added, so
			// directives itself stays without them for use when regions are ignored.
			directivesWithRegions = new HashSet();
			directivesWithRegions.addAll(directives);
			directivesWithRegions.add(REGION_START);
			directivesWithRegions.add(REGION_END);
			// The reserved words become the union of the listed keywords, modifiers, block words,
			// directives and both region words, and RegionAwareSink treats each of them as a
			// keyword.
			reservedWords.addAll(modifiers);
			reservedWords.addAll(blockWords);
			reservedWords.addAll(directivesWithRegions);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IParser createParser(IBlockReceiver receiver, Options options)
		{
			Assert.Require(options != null, "options can't be null");
			IBlockReceiver target = receiver;
			// By default the region words stay in the restricted set given to the filter chain.
			// With IGNORE_REGIONS, the receiver is wrapped in a BlockMarkedListener using the
			// region markers, and the restricted set leaves them out.
			Set set = directivesWithRegions;
			if (options.hasOption(Option.IGNORE_REGIONS))
			{
				target = new BlockMarkedListener(receiver, markers);
				set = directives;
			}
			// Block words such as End and Then are dropped after the comment and case sinks, before
			// the filter chain sees them.
			return new IdentifierParser(new FilterSink(new RegionAwareSink(this, new WordSetLine(blockWords, BuildFilterChain(target, options, modifiers, set)))), false);
		}

		/// <summary>
		/// Returns the shared static set itself, so a change made through it affects every parser.
		/// </summary>
		internal static Set GetTypeNames()
		{
			return typeNames;
		}

		internal static Set GetReservedWords()
		{
			return reservedWords;
		}

		/// <summary>
		/// Drops every token from a single-quote comment up to the end of its line, while still
		/// passing the line end on.
		/// </summary>
		[InnerClass(null, Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		[SourceFile(null)]
		internal sealed class FilterSink : TokenWriterDecorator
		{
			/// <summary>
			/// Set from the quote that starts a comment to the end of its line.
			/// </summary>
			private bool comment;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public FilterSink(IValueWriter decorated)
				: base(decorated)
			{
			}

			/// <summary>
			/// A comment starts with a single quote, so it arrives as a quoted literal. The comment
			/// may hold further quotes, so the rest of its line is dropped too.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void append(string text, char quote)
			{
				if (quote == '\'')
				{
					comment = true;
				}
				if (!comment)
				{
					base.append(text, quote);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void append(string text, int mode)
			{
				// Word, number and character tokens inside a comment are dropped in the same way.
				if (!comment)
				{
					base.append(text, mode);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void append(double value)
			{
				if (!comment)
				{
					base.append(value);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void append(char value)
			{
				if (!comment)
				{
					base.append(value);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void flushLine()
			{
				// The flag is cleared before the line end is passed on, so a comment never reaches
				// past its own line.
				comment = false;
				base.flushLine();
			}
		}

		/// <summary>
		/// Maps each word token to one spelling, whatever its case, and gives it a token mode
		/// before passing it on.
		/// </summary>
		[InnerClass(null, Modifiers.Private | Modifiers.Final)]
		[SourceFile(null)]
		internal sealed class RegionAwareSink : TokenWriterDecorator
		{
			[Modifiers(Modifiers.Private | Modifiers.Final)]
			private VisualBasicParserFactory owner;

			/// <summary>
			/// The reserved words and type names, keyed by their lower-case form.
			/// </summary>
			private static Map spellings;

			/// <summary>
			/// Both sets feed one table, so a word found in both would keep the type-name spelling,
			/// which is written second.
			/// </summary>
			static RegionAwareSink()
			{
				spellings = new HashMap();
				foreach (Set set in new Set[] { GetReservedWords(), GetTypeNames() })
				{
					Iterator iterator = set.iterator();
					while (iterator.hasNext())
					{
						string word = (string)iterator.next();
						// For example, "ByVal" is stored under "byval", so "byval", "BYVAL" and
						// "ByVal" all map back to "ByVal".
						spellings.put(java.lang.String.instancehelper_toLowerCase(word), word);
					}
				}
				// Region keeps one spelling, so "#End Region" ends a region and "#End If" does not.
				spellings.put("region", "Region");
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public RegionAwareSink(VisualBasicParserFactory owner, IValueWriter decorated)
				: base(decorated)
			{
				this.owner = owner;
			}

			/// <summary>
			/// VB ignores case, so reserved words and type names are matched whatever their case
			/// and passed on in the sets' spelling, as keywords and primitive types. Other words
			/// are type names when they start with an upper-case letter, else other identifiers.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void append(string text, int mode)
			{
				// Worked example: "dim" is found and sent as "Dim" in keyword mode, and "string"
				// becomes "String" as a primitive type. "Counter" is unknown and starts
				// upper-case, so it goes as a type name, while "counter" goes as a variable name.
				// "region" goes as "Region" in primitive-type mode, since "Region" is not a
				// reserved word.
				string word = (string)spellings.get(java.lang.String.instancehelper_toLowerCase(text));
				if (word == null)
				{
					// The first character decides the mode, so the text must hold at least one
					// character here.
					base.append(text, char.IsUpper(text[0]) ? IValueWriter.ModeTypeName : IValueWriter.ModeVariableName);
				}
				else
				{
					// Membership is checked on the mapped spelling, because the sets hold the
					// mixed-case forms.
					base.append(word, GetReservedWords().contains(word) ? IValueWriter.ModeKeyword : IValueWriter.ModePrimitiveType);
				}
			}
		}
	}
}
