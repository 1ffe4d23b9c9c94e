/*
 * Turns one file's lines into overlapping fixed-length blocks that are handed to the checker. load
 * picks a parser by language, and each parser is built with the shared collector as its receiver.
 * Each line the collector receives counts as significant. The collector keeps a ring of open spans
 * in the line buffer and extends every span with each line. Once the oldest span reaches the
 * threshold length, the collector commits it and reuses it as the newest span. The source file,
 * line buffer, current block and line count are reset at the start of each load.
 */
namespace au.com.rendaro.simian;

public sealed partial class StreamLoader : java.lang.Object
{
	internal sealed class LineSpan : java.lang.Object
	{
		private readonly StreamLoader owner;

		private int start;

		private int end;

		private long lastHash;

		internal LineSpan(StreamLoader owner)
		{
			this.owner = owner;
		}

		public void Extend(int lineNumber, FingerprintBuilder line)
		{
			Assert.Require(line != null, "line can't be null");
			lastHash = HashCombiner.Combine(lastHash, line.GetChecksum());
			end = lineNumber;
		}

		public void Start(int lineNumber, FingerprintBuilder line)
		{
			start = lineNumber;
			end = lineNumber;
			// Resetting the hash keeps a reused span's old lines out of the new block's hash.
			lastHash = 0L;
			Extend(lineNumber, line);
		}

		public void Commit()
		{
			// Passes the file's previous committed block, which is null for the first block, to
			// the new Block, and then makes the new block current.
			StreamLoader.SetCurrentBlock(owner, new Block(StreamLoader.GetSourceFile(owner), start, end, lastHash, StreamLoader.GetCurrentBlock(owner)));
			StreamLoader.GetChecker(owner).AddBlock(StreamLoader.GetCurrentBlock(owner));
		}
	}

	internal sealed class LineCollector : java.lang.Object, IBlockReceiver
	{
		private readonly StreamLoader owner;

		internal LineCollector(StreamLoader owner)
		{
			this.owner = owner;
		}

		public void Receive(int lineNumber, FingerprintBuilder line)
		{
			StreamLoader.IncrementSignificantLineCount(owner);
			java.util.Iterator iterator = StreamLoader.GetLineBuffer(owner).GetIterator();
			while (iterator.hasNext())
			{
				((StreamLoader.LineSpan)iterator.next()).Extend(lineNumber, line);
			}
			StreamLoader.LineSpan span;
			if (StreamLoader.GetLineBuffer(owner).Count() == StreamLoader.GetLineBuffer(owner).Capacity())
			{
				span = (StreamLoader.LineSpan)StreamLoader.GetLineBuffer(owner).Dequeue();
				span.Commit();
			}
			else
			{
				span = new StreamLoader.LineSpan(owner);
			}
			span.Start(lineNumber, line);
			StreamLoader.GetLineBuffer(owner).Enqueue(span);
		}
	}

	private readonly Checker checker;

	private SourceFile sourceFile;

	private Block currentBlock;

	private readonly RingBuffer lineBuffer;

	private int significantLineCount;

	private readonly StreamLoader.LineCollector collector;

	private readonly java.util.Map parsers;

	public StreamLoader(Checker c)
	{
		collector = new StreamLoader.LineCollector(this);
		parsers = new java.util.HashMap();
		Assert.Require(c != null, "checker can't be null");
		checker = c;
		// The buffer holds one span fewer than the threshold between lines. RingBuffer rejects a
		// capacity below 1, so the threshold must be at least 2.
		lineBuffer = new RingBuffer(checker.getOptions().getThreshold() - 1);
	}

	private IParser GetParser(Language language)
	{
		IParser parser = (IParser)parsers.get(language);
		if (parser == null)
		{
			// Parsers are created once per language and cached, and all of them share the one
			// collector.
			parser = language.GetFactory().createParser(collector, checker.getOptions());
			parsers.put(language, parser);
		}
		return parser;
	}

	private Language GetLanguage(string str)
	{
		return !Language.isValidLanguage(str) ? Language.TEXT : Language.valueOf(str);
	}

	/// <summary>
	/// Parses one file into blocks. Runs never span two files, so the line buffer and the current
	/// block start afresh.
	/// </summary>
	public void load(string str, java.io.Reader reader)
	{
		Assert.Require(str != null, "filename can't be null");
		Assert.Require(reader != null, "reader can't be null");
		sourceFile = new SourceFile(str);
		lineBuffer.Reset();
		currentBlock = null;
		significantLineCount = 0;
		// The -language option wins over the file's extension.
		Language language = checker.getOptions().getLanguage();
		if (language == null)
		{
			language = GetLanguage(sourceFile.getExtension());
		}
		int rawLineCount = GetParser(language).Parse(reader);
		// The significant lines are those the collector received.
		sourceFile.SetCounts(rawLineCount, significantLineCount);
		checker.getListener().fileProcessed(sourceFile);
	}

	public void load(string str, java.io.InputStream istream)
	{
		load(str, new java.io.InputStreamReader(istream));
	}

	internal static int IncrementSignificantLineCount(StreamLoader loader)
	{
		return ++loader.significantLineCount;
	}

	internal static RingBuffer GetLineBuffer(StreamLoader loader)
	{
		return loader.lineBuffer;
	}

	internal static Block SetCurrentBlock(StreamLoader loader, Block value)
	{
		loader.currentBlock = value;
		return value;
	}

	internal static SourceFile GetSourceFile(StreamLoader loader)
	{
		return loader.sourceFile;
	}

	internal static Block GetCurrentBlock(StreamLoader loader)
	{
		return loader.currentBlock;
	}

	internal static Checker GetChecker(StreamLoader loader)
	{
		return loader.checker;
	}
}
