namespace au.com.rendaro.simian;

// Keeps the figures that every report format gives and writes the report through a PrintStream;
// each format overrides what it prints.
internal abstract class BaseAuditListener : java.lang.Object, AuditListener
{
	protected readonly java.io.PrintStream @out;

	// Kept as the factory passes it; the command line always passes false.
	private readonly bool verbose;

	private long startTime;
	private int setLineCount;

	// The figures each format's summary gives.
	protected long processingTime;
	protected int totalFileCount;
	protected int totalRawLineCount;
	protected int totalSignificantLineCount;
	protected int duplicateSetCount;
	protected int duplicateBlockCount;
	protected int duplicateLineCount;
	protected int duplicateFileCount;

	protected BaseAuditListener(java.io.OutputStream stream, bool verbose)
	{
		Assert.Require(stream != null, "out can't be null");
		@out = new java.io.PrintStream(stream);
		this.verbose = verbose;
	}

	public void startCheck(Options options)
	{
		Assert.Require(options != null, "options can't be null");
		startTime = java.lang.System.currentTimeMillis();
		printStart(options);
	}

	public void fileProcessed(SourceFile sourceFile)
	{
		Assert.Require(sourceFile != null, "sourceFile can't be null");
		totalFileCount++;
		totalRawLineCount += sourceFile.getRawLineCount();
		totalSignificantLineCount += sourceFile.getSignificantLineCount();
	}

	public void startSet(int lineCount)
	{
		duplicateSetCount++;
		setLineCount = lineCount;
		printSetStart(lineCount);
	}

	public void block(SourceFile sourceFile, int startLine, int endLine, bool enclosed)
	{
		Assert.Require(sourceFile != null, "sourceFile can't be null");
		printBlock(sourceFile, startLine, endLine, setLineCount);
		// An enclosed block lies inside a larger set already reported, so it is listed but not
		// counted again.
		if (!enclosed)
		{
			duplicateBlockCount++;
			duplicateLineCount += setLineCount;
			// BlockIndex marks the file audited right after its block is reported, so a file
			// counts only the first time.
			if (!sourceFile.isAudited())
			{
				duplicateFileCount++;
			}
		}
	}

	public void endSet()
	{
		printSetEnd();
	}

	public void endCheck()
	{
		processingTime = java.lang.System.currentTimeMillis() - startTime;
		printSummary();
		@out.flush();
		@out.close();
	}

	// Text formats start with the options in force, in Java's map form.
	protected virtual void printStart(Options options)
	{
		@out.println(new java.lang.StringBuffer().append("Options: ").append(options.toString()).toString());
	}

	protected virtual void printSetStart(int lineCount)
	{
		@out.println(new java.lang.StringBuffer().append("Found ").append(lineCount).append(" duplicate lines in the following files:").toString());
	}

	protected abstract void printBlock(SourceFile sourceFile, int startLine, int endLine, int lineCount);

	// Text formats leave a blank line after each set.
	protected virtual void printSetEnd()
	{
		@out.println();
	}

	protected virtual void printSummary()
	{
		@out.println(new java.lang.StringBuffer().append("Found ").append(duplicateLineCount).append(" duplicate lines in ").append(duplicateBlockCount).append(" blocks in ").append(duplicateFileCount).append(" files").toString());
		@out.println(new java.lang.StringBuffer().append("Processed a total of ").append(totalSignificantLineCount).append(" significant (").append(totalRawLineCount).append(" raw) lines in ").append(totalFileCount).append(" files").toString());
		@out.println(new java.lang.StringBuffer().append("Processing time: ").append(processingTime).append(" ms").toString());
	}
}
