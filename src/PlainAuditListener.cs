namespace au.com.rendaro.simian;

// Reports in readable lines: the options, each set with its blocks, then the summary.
internal sealed class PlainAuditListener : BaseAuditListener
{
	public PlainAuditListener(java.io.OutputStream stream, bool verbose) : base(stream, verbose)
	{
	}

	protected override void printBlock(SourceFile sourceFile, int startLine, int endLine, int lineCount)
	{
		@out.println(new java.lang.StringBuffer().append(" Between lines ").append(startLine).append(" and ").append(endLine).append(" in ").append(sourceFile.getFilename()).toString());
	}
}
