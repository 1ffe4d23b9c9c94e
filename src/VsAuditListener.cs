namespace au.com.rendaro.simian;

// Reports each block as "FILE(LINE): ...", the form Visual Studio's output window jumps to.
internal sealed class VsAuditListener : BaseAuditListener
{
	public VsAuditListener(java.io.OutputStream stream, bool verbose) : base(stream, verbose)
	{
	}

	protected override void printBlock(SourceFile sourceFile, int startLine, int endLine, int lineCount)
	{
		@out.println(new java.lang.StringBuffer().append(sourceFile.getFilename()).append('(').append(startLine).append("): ").append(lineCount).append(" duplicate lines, to line ").append(endLine).toString());
	}
}
