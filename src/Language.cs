/*
 * Maps language keys to language descriptors, each with a parser factory, and provides a text
 * buffer that keeps a running checksum. The static constructor of Language creates every instance,
 * and each constructor registers its keys in one shared static map, which isValidLanguage, valueOf
 * and getValidLanguages all read. A factory's createParser wraps the given receiver in layers: a
 * language-specific listener where one is used, a shared base or filter chain, then a tokenizer or
 * identifier parser on top. Parsed input therefore passes down through those layers to the
 * receiver. FingerprintBuilder stands apart: it appends text and folds each appended piece into a
 * checksum.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace au.com.rendaro.simian
{
    public sealed class Language : java.lang.Object, java.lang.Comparable, IComparable
    {
        /// <summary>
        /// Display name; it is also the only field compareTo and toString use.
        /// </summary>
        private string name;
        private string[] extensions;
        private IParserFactory parserFactory;
        /// <summary>
        /// Shared registry from each key to its Language, filled by the constructor. A language
        /// with several keys appears once per key among its values.
        /// </summary>
        private static java.util.Map languagesByExtension;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Language(string name, string[] extensions, IParserFactory parserFactory)
        {
            Assert.Require(name != null, "name can't be null");
            Assert.Require(extensions != null, "extensions can't be null");
            Assert.Require(parserFactory != null, "parserFactory can't be null");

            this.name = name;
            this.extensions = extensions;
            this.parserFactory = parserFactory;

            int length = extensions.Length;
            for (int i = 0; i < length; i++)
            {
                string extension = extensions[i];
                Assert.Require(extension != null, "extension can't be null");
                // put returns the previous mapping for the key, so a non-null result means another
                // language already claimed it. With this check, no two languages can share a key
                // such as "h".
                Assert.Require(languagesByExtension.put(extension, this) == null, "Duplicate extension: " + extension);
            }
        }

        static Language()
        {
            // The map must be created before the first Language below, because each constructor
            // writes into it.
            languagesByExtension = new java.util.HashMap();
            // The properties are only set here, so the set of languages is fixed once the type is
            // initialised.
            JAVA = new Language("Java", new string[1] { "java" }, new JavaParserFactory());
            JAVA_SCRIPT = new Language("JavaScript", new string[2] { "javascript", "js" }, new JavaScriptParserFactory());
            C_SHARP = new Language("C#", new string[3] { "c#", "cs", "csharp" }, new CSharpParserFactory());
            CPP = new Language("C++", new string[5] { "c++", "h++", "cpp", "hpp", "cplusplus" }, new CppParserFactory());
            C = new Language("C", new string[3] { "c", "h", "m" }, new CParserFactory());
            COBOL_ABAP = new Language("COBOL/ABAP", new string[2] { "cobol", "abap" }, new CobolAbapParserFactory());
            RUBY = new Language("Ruby", new string[2] { "rb", "ruby" }, new RubyParserFactory());
            // XML, HTML, JSP, ASP and Text all share the plain TextParserFactory. They differ only by
            // the extensions that map to them.
            XML = new Language("XML", new string[4] { "xml", "xsl", "xslt", "xsd" }, new TextParserFactory());
            HTML = new Language("HTML", new string[2] { "html", "htm" }, new TextParserFactory());
            JSP = new Language("JSP", new string[1] { "jsp" }, new TextParserFactory());
            ASP = new Language("ASP", new string[1] { "asp" }, new TextParserFactory());
            VB = new Language("VB", new string[4] { "vb", "frm", "bas", "cls" }, new VisualBasicParserFactory());
            SQL = new Language("SQL", new string[1] { "sql" }, new SqlParserFactory());
            TEXT = new Language("Text", new string[2] { "txt", "text" }, new TextParserFactory());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int compareTo(Language other)
        {
            Assert.Require(other != null, "other can't be null");
            return string.CompareOrdinal(name, other.name);
        }

        public static Language JAVA { get; private set; }

        public static Language JAVA_SCRIPT { get; private set; }

        public static Language C_SHARP { get; private set; }

        public static Language CPP { get; private set; }

        public static Language C { get; private set; }

        public static Language COBOL_ABAP { get; private set; }

        public static Language RUBY { get; private set; }

        public static Language XML { get; private set; }

        public static Language HTML { get; private set; }

        public static Language JSP { get; private set; }

        public static Language ASP { get; private set; }

        public static Language VB { get; private set; }

        public static Language SQL { get; private set; }

        public static Language TEXT { get; private set; }

        public string getName()
        {
            return name;
        }

        /// <summary>
        /// The keys this language is registered under, which -language takes.
        /// </summary>
        public string[] getExtensions()
        {
            return extensions;
        }

        internal IParserFactory GetFactory()
        {
            return parserFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int compareTo(object other)
        {
            // The cast makes a non-Language argument fail with an invalid cast. A null argument
            // becomes a null Language and reaches the null check.
            return compareTo((Language)other);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static java.util.SortedSet getValidLanguages()
        {
            // The TreeSet sorts by compareTo and drops entries that compare equal. C#, for
            // example, appears three times among the map values but once in the result, and the
            // result is ordered by name, not by key.
            return new java.util.TreeSet(languagesByExtension.values());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool isValidLanguage(string str)
        {
            // Only an exact stored key matches. Keys are stored as written above, for example "js"
            // and "cs".
            return languagesByExtension.containsKey(str);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Language valueOf(string str)
        {
            Language language = (Language)languagesByExtension.get(str);
            Assert.Require(language != null, "invalid extension");

            return language;
        }

        public override string toString()
        {
            return name;
        }

        int IComparable.CompareTo(object other)
        {
            // Explicit IComparable implementation, so .NET sorting uses the same name order as the
            // Java-style compareTo.
            return compareTo(other);
        }
    }

    internal sealed class JavaParserFactory : SetAwareParserFactory
    {
        /// <summary>
        /// Java word sets are shared by every parser this factory creates, and are built once in
        /// the static constructor.
        /// </summary>
        private static java.util.Set MODIFIERS;
        private static java.util.Set IGNORES;
        private static java.util.Set PRIMITIVE_TYPES;
        private static java.util.Set KEYWORDS;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal JavaParserFactory()
        {
        }

        static JavaParserFactory()
        {
            PRIMITIVE_TYPES = new java.util.HashSet(java.util.Arrays.asList(new string[] { "boolean", "byte", "char", "double", "float", "int", "long", "short", "void" }));
            MODIFIERS = new java.util.HashSet(java.util.Arrays.asList(new string[] { "abstract", "class", "extends", "final", "implements", "interface", "native", "private", "protected", "public", "static", "synchronized", "throws", "transient", "volatile" }));
            IGNORES = new java.util.HashSet(java.util.Arrays.asList(new string[] { "assert", "import", "package" }));
            KEYWORDS = new java.util.HashSet(java.util.Arrays.asList(new string[] { "for", "do", "while", "if", "else", "goto", "break", "continue", "switch", "return", "case", "new", "try", "catch", "finally", "throw", "instanceof" }));
            // These unions run after MODIFIERS and IGNORES are filled, so KEYWORDS holds the
            // control words plus both sets. PRIMITIVE_TYPES stays separate and is passed to the
            // tokenizer on its own.
            KEYWORDS.addAll(MODIFIERS);
            KEYWORDS.addAll(IGNORES);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IParser createParser(IBlockReceiver receiver, Options options)
        {
            // Data flows from IdentifierParser through KeywordTokenizer into the filter chain,
            // which ends at the receiver.
            IValueWriter parser = BuildFilterChain(receiver, options, MODIFIERS, IGNORES);
            KeywordTokenizer keywordTokenizer = new KeywordTokenizer(parser, PRIMITIVE_TYPES, KEYWORDS);
            return new IdentifierParser(keywordTokenizer);
        }
    }

    internal sealed class JavaScriptParserFactory : SetAwareParserFactory
    {
        private static java.util.Set MODIFIERS;
        private static java.util.Set IGNORES;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal JavaScriptParserFactory()
        {
        }

        static JavaScriptParserFactory()
        {
            MODIFIERS = new java.util.HashSet(java.util.Arrays.asList(new string[] { "abstract", "class", "const", "enum", "export", "extends", "final", "function", "implements", "interface", "native", "private", "protected", "public", "static", "throws", "transient", "volatile", "var" }));
            IGNORES = new java.util.HashSet(java.util.Arrays.asList(new string[] { "import", "package" }));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IParser createParser(IBlockReceiver receiver, Options options)
        {
            // Unlike Java, there is no keyword tokenizer layer, so the identifier parser feeds the
            // filter chain directly.
            IValueWriter parserCore = BuildFilterChain(receiver, options, MODIFIERS, IGNORES);
            return new IdentifierParser(parserCore);
        }
    }

    internal sealed class CSharpParserFactory : SetAwareParserFactory
    {
        private static java.util.Set MODIFIERS;
        private const string REGION = "#region";
        private const string ENDREGION = "#endregion";
        private static BlockMarkers REGIONS;
        private static java.util.Set SINGLE_NAMESPACE;
        /// <summary>
        /// The default ignore set holds four entries: namespace, using, #region and #endregion.
        /// </summary>
        private static java.util.Set IGNORES_NAMESPACE;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CSharpParserFactory()
        {
        }

        static CSharpParserFactory()
        {
            REGIONS = new BlockMarkers(REGION, ENDREGION);
            MODIFIERS = new java.util.HashSet(java.util.Arrays.asList(new string[] { "abstract", "checked", "class", "const", "delegate", "enum", "explicit", "extern", "implicit", "interface", "internal", "override", "params", "private", "protected", "public", "readonly", "static", "ref", "sealed", "struct", "unchecked", "unsafe", "virtual", "volatile" }));
            SINGLE_NAMESPACE = new java.util.HashSet(java.util.Arrays.asList(new string[] { "namespace", "using" }));
            IGNORES_NAMESPACE = new java.util.HashSet();
            IGNORES_NAMESPACE.addAll(SINGLE_NAMESPACE);
            IGNORES_NAMESPACE.add(REGION);
            IGNORES_NAMESPACE.add(ENDREGION);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IParser createParser(IBlockReceiver receiver, Options options)
        {
            Assert.Require(options != null, "options can't be null");

            IBlockReceiver lineProcessor = receiver;
            java.util.Set collection = IGNORES_NAMESPACE;

            // IGNORE_REGIONS is checked first, so it decides the outcome when both options are
            // set.
            if (options.hasOption(Option.IGNORE_REGIONS))
            {
                // The region listener sits beneath the filter chain. In this branch the ignore set
                // leaves out the two region markers and keeps only namespace and using.
                lineProcessor = new BlockMarkedListener(receiver, REGIONS);
                collection = SINGLE_NAMESPACE;
            }
            else if (options.hasOption(Option.IGNORE_BLOCKS))
            {
                // No listener is added here, but the region markers are dropped from the ignore
                // set just as in the region branch.
                collection = SINGLE_NAMESPACE;
            }

            // With neither option set, the full four-word ignore set is used and the receiver is
            // passed unwrapped.
            IValueWriter parserCore = BuildFilterChain(lineProcessor, options, MODIFIERS, collection);

            return new IdentifierParser(parserCore);
        }
    }

    internal sealed class CppParserFactory : SetAwareParserFactory
    {
        private static java.util.Set IGNORES;
        private static java.util.Set MODIFIERS;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CppParserFactory()
        {
        }

        static CppParserFactory()
        {
            MODIFIERS = new java.util.HashSet(java.util.Arrays.asList(new string[] { "auto", "class", "const", "enum", "explicit", "export", "extern", "friend", "inline", "mutable", "private", "protected", "public", "register", "static", "struct", "typedef", "union", "virtual", "volatile" }));
            // Unlike Java, the C++ factory adds no keyword tokenizer layer; include lines and
            // namespace words go in as ignores.
            IGNORES = new java.util.HashSet(java.util.Arrays.asList(new string[] { "#include", "namespace", "using" }));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IParser createParser(IBlockReceiver receiver, Options options)
        {
            IValueWriter parserCore = BuildFilterChain(receiver, options, MODIFIERS, IGNORES);
            return new IdentifierParser(parserCore);
        }
    }

    internal sealed class CParserFactory : SetAwareParserFactory
    {
        private static java.util.Set MODIFIERS;
        private static java.util.Set KEYWORDS;
        private static java.util.Set IGNORES;
        private static java.util.Set PRIMITIVE_TYPES;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CParserFactory()
        {
        }

        static CParserFactory()
        {
            // Besides the C primitives, BOOL and id are treated as primitive types, and the
            // modifiers include the @-prefixed access words.
            PRIMITIVE_TYPES = new java.util.HashSet(java.util.Arrays.asList(new string[] { "boolean", "byte", "char", "double", "float", "int", "long", "short", "void", "BOOL", "id" }));
            MODIFIERS = new java.util.HashSet(java.util.Arrays.asList(new string[] { "auto", "const", "enum", "extern", "register", "static", "struct", "typedef", "union", "volatile", "@public", "@protected", "@private", "@synchronized" }));
            IGNORES = new java.util.HashSet(java.util.Arrays.asList(new string[] { "#include", "#import" }));
            KEYWORDS = new java.util.HashSet(java.util.Arrays.asList(new string[] { "for", "do", "while", "if", "else", "goto", "break", "continue", "switch", "return", "case" }));
            KEYWORDS.addAll(MODIFIERS);
            // Unlike the Java factory, KEYWORDS here also absorbs PRIMITIVE_TYPES. The unions run
            // after all three source sets are filled.
            KEYWORDS.addAll(PRIMITIVE_TYPES);
            KEYWORDS.addAll(IGNORES);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IParser createParser(IBlockReceiver receiver, Options options)
        {
            IValueWriter parser = BuildFilterChain(receiver, options, MODIFIERS, IGNORES);
            KeywordTokenizer keywordTokenizer = new KeywordTokenizer(parser, PRIMITIVE_TYPES, KEYWORDS);
            return new IdentifierParser(keywordTokenizer);
        }
    }

    internal sealed class CobolAbapParserFactory : ParserFactoryBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CobolAbapParserFactory()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IParser createParser(IBlockReceiver receiver, Options options)
        {
            Assert.Require(options != null, "options can't be null");

            // The receiver is wrapped in the adapter before the base chain is built, so the chain
            // writes into the adapter. The tokenizer on top feeds the chain.
            IValueWriter lineProcessor = BuildBaseChain(new CobolAbapParserFactory.CobolAbapSourceAdapter(receiver), options);
            return new CobolAbapParserFactory.CobolAbapTokenizer(lineProcessor);
        }

        internal sealed class CobolAbapTokenizer : TokenParserBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CobolAbapTokenizer(IValueWriter writer) : base(writer)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int Parse(java.io.Reader reader)
            {
                Tokenizer tokenizer = new Tokenizer(reader);
                // Each Parse call builds a new Tokenizer configured for this one reader, so no
                // tokenizer state is shared between parses.
                tokenizer.SetNumberChars();
                // No character is a symbol and '/' is an ordinary character here. Every line break
                // still ends a line.
                tokenizer.SetReturnSymbols(false);
                tokenizer.SetKeepNewlines(false);
                // Treats '.' as part of a word rather than a separate token.
                tokenizer.SetWordRange('.', '.');
                // A doubled quote stays inside a string literal.
                tokenizer.SetReturnStrings(true);
                tokenizer.ClearChar('/');
                return ParseTokens(tokenizer);
            }
        }

        internal sealed class CobolAbapSourceAdapter : DecoratingListener
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CobolAbapSourceAdapter(IBlockReceiver receiver) : base(receiver)
            {
            }
        }
    }

    internal sealed class RubyParserFactory : ParserFactoryBase
    {
        /// <summary>
        /// Shared by all Ruby parsers; lines between these two markers are handled by the
        /// BlockMarkedListener.
        /// </summary>
        private static BlockMarkers COMMENT_MARKERS;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RubyParserFactory()
        {
        }

        static RubyParserFactory()
        {
            COMMENT_MARKERS = new BlockMarkers("=begin", "=end");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IParser createParser(IBlockReceiver receiver, Options options)
        {
            Assert.Require(options != null, "options can't be null");

            // Lines between the =begin and =end markers are dropped by the block listener, which
            // receives each line after the base chain has normalised it.
            IValueWriter lineProcessor = BuildBaseChain(new BlockMarkedListener(receiver, COMMENT_MARKERS), options);

            // Brace handling wraps the outside of the chain, so it sees each line before the base
            // chain does. BALANCE_CURLY_BRACES wins when both options are set, and with neither
            // set no brace layer is added.
            if (options.hasOption(Option.BALANCE_CURLY_BRACES))
            {
                lineProcessor = new BraceLine(lineProcessor);
            }
            else if (options.hasOption(Option.IGNORE_CURLY_BRACES))
            {
                lineProcessor = new IgnoreCurlyBracesFilter(lineProcessor);
            }

            return new RubyParserFactory.RubyTokenizer(lineProcessor);
        }

        internal sealed class RubyTokenizer : TokenParserBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public RubyTokenizer(IValueWriter writer) :
                base(writer)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int Parse(java.io.Reader reader)
            {
                Tokenizer tokenizer = new Tokenizer(reader);
                tokenizer.SetNumberChars();
                // Allows '_' inside identifiers.
                tokenizer.SetIdentifierRange('_', '_');
                // '#' starts a comment to the end of the line, and '/' is an ordinary character.
                // Every line break still ends a line.
                tokenizer.SetReturnSymbols(false);
                tokenizer.SetKeepNewlines(false);
                tokenizer.SetSymbolChar('#');
                // Treats ';' as a word character, and clears '.' and '/' of any special role
                // below.
                tokenizer.SetWordRange(';', ';');
                tokenizer.ClearChar('.');
                tokenizer.ClearChar('/');
                return ParseTokens(tokenizer);
            }
        }
    }

    public class SqlParserFactory : ParserFactoryBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlParserFactory()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IParser createParser(IBlockReceiver receiver, Options options)
        {
            // The chain is built the same way as for COBOL/ABAP: receiver wrapped in an adapter,
            // then the base chain, then the tokenizer.
            IValueWriter lineProcessor = BuildBaseChain(new SqlParserFactory.SqlSourceAdapter(receiver), options);
            return new SqlParserFactory.SqlTokenizer(lineProcessor);
        }

        internal sealed class SqlTokenizer : TokenParserBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public SqlTokenizer(IValueWriter writer) : base(writer)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int Parse(java.io.Reader reader)
            {
                Tokenizer tokenizer = new Tokenizer(reader);
                tokenizer.SetNumberChars();
                tokenizer.SetIdentifierRange('_', '_');
                // Both '_' and '#' are allowed inside identifiers.
                tokenizer.SetIdentifierRange('#', '#');
                // As in the C family, "//" and "/* */" comments are skipped, and every line break
                // ends a line.
                tokenizer.SetReturnSymbols(true);
                tokenizer.SetKeepNewlines(true);
                // Treats ';' as a word character, and clears '.' and '/' of any special role.
                tokenizer.SetWordRange(';', ';');
                tokenizer.ClearChar('.');
                tokenizer.ClearChar('/');
                tokenizer.SetReturnStrings(true);
                return ParseTokens(tokenizer);
            }
        }

        internal sealed class SqlSourceAdapter : DecoratingListener
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public SqlSourceAdapter(IBlockReceiver receiver) : base(receiver)
            {
            }
        }
    }

    /// <summary>
    /// Collects text together with a checksum that starts at zero and is updated by every Append.
    /// Two builders with equal text can still differ in checksum if the text was appended in
    /// different pieces.
    /// </summary>
    public sealed class FingerprintBuilder : java.lang.Object
    {
        private StringBuilder buffer;
        private long checkSum;
        /// <summary>
        /// Only the initial capacity; the StringBuilder grows past it as needed.
        /// </summary>
        private const int BUFFERSIZE = 128;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FingerprintBuilder()
        {
            buffer = new StringBuilder(BUFFERSIZE);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FingerprintBuilder(string s)
        {
            buffer = new StringBuilder(BUFFERSIZE);
            // Goes through Append so the starting text also counts toward the checksum. A null
            // argument fails the Require check.
            Append(s);
        }

        public bool StartsWith(string s)
        {
            // Ordinal search over the whole buffer, accepted only when the first match is at index
            // 0.
            return buffer.ToString().IndexOf(s, StringComparison.Ordinal) == 0;
        }

        public long GetChecksum()
        {
            return checkSum;
        }

        public bool StartsWith(char character)
        {
            // Reads index 0 directly, so the buffer must not be empty. On an empty builder the
            // StringBuilder indexer throws, so callers check IsEmpty first.
            return buffer[0] == character;
        }

        public bool Contains(string s)
        {
            return buffer.ToString().IndexOf(s, StringComparison.Ordinal) != -1;
        }

        public FingerprintBuilder Append(char character)
        {
            buffer.Append(character);
            // The character's code is folded in. For 'a', that is 97.
            checkSum = HashCombiner.Combine(checkSum, character);
            return this;
        }

        public FingerprintBuilder Append(double val)
        {
            // Formats with Java's Double.toString, for example 1.0 becomes "1.0", then follows the
            // string path, so the checksum uses that text's hash.
            return Append(java.lang.Double.toString(val));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FingerprintBuilder Append(string s)
        {
            Assert.Require(s != null, "s can't be null");

            buffer.Append(s);
            // Folds in the Java string hash of the whole piece, not each character. Appending "ab"
            // folds in 97*31+98 = 3105 in one step, while appending 'a' then 'b' folds in 97 and
            // then 98, so the checksums can differ.
            checkSum = HashCombiner.Combine(checkSum, java.lang.String.instancehelper_hashCode(s));

            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEmpty()
        {
            // Checks the text length only; the checksum plays no part.
            return buffer.Length == 0;
        }

        public override string toString()
        {
            return buffer.ToString();
        }
    }
}
