/*
 * Writes the audit as one nested XML document whose tags are opened and closed across the base
 * class's hooks. printStart opens the root and check elements, each set's start and end hooks open
 * and close a set element with its block elements between, and printSummary closes check and root
 * after the summary. The output is well-formed only when startCheck comes first, endCheck last,
 * and each startSet is matched by an endSet. Every filename, option and version text passes
 * through escape before it goes into an attribute.
 */
namespace au.com.rendaro.simian;

// Reports as one XML document: the check with its options, each set with its blocks, then the
// summary.
internal sealed class XmlAuditListener : BaseAuditListener
{
	public XmlAuditListener(java.io.OutputStream stream, bool verbose) : base(stream, verbose)
	{
	}

	protected override void printStart(Options options)
	{
		@out.println("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
		@out.println(new java.lang.StringBuffer().append("<similarityAnalyser version=\"").append(escape(Version.VERSION)).append("\">").toString());
		@out.println(" <check>");
		// One element an option, in the map's order.
		java.util.Map map = options.getOptions();
		java.util.Iterator iter = map.keySet().iterator();
		while (iter.hasNext())
		{
			object key = iter.next();
			// Key and value are both turned to text with ToString and then escaped, so a value a&b
			// is written as a&amp;b.
			@out.println(new java.lang.StringBuffer().append("  <option name=\"").append(escape(key.ToString())).append("\" value=\"").append(escape(map.get(key).ToString())).append("\"/>").toString());
		}
	}

	protected override void printSetStart(int lineCount)
	{
		@out.println(new java.lang.StringBuffer().append("  <set lineCount=\"").append(lineCount).append("\">").toString());
	}

	protected override void printBlock(SourceFile sourceFile, int startLine, int endLine, int lineCount)
	{
		// lineCount is not repeated on each block because the enclosing set element already
		// carries it; the line numbers are ints and need no escaping.
		@out.println(new java.lang.StringBuffer().append("   <block sourceFile=\"").append(escape(sourceFile.getFilename())).append("\" startLineNumber=\"").append(startLine).append("\" endLineNumber=\"").append(endLine).append("\"/>").toString());
	}

	protected override void printSetEnd()
	{
		@out.println("  </set>");
	}

	protected override void printSummary()
	{
		// All figures become attributes of one empty summary element, so the summary is a single
		// line; processingTime is in milliseconds, set by the base class's endCheck just before
		// this runs.
		java.lang.StringBuffer buffer = new java.lang.StringBuffer().append("  <summary");
		buffer.append(" duplicateFileCount=\"").append(duplicateFileCount).append('"');
		buffer.append(" duplicateLineCount=\"").append(duplicateLineCount).append('"');
		buffer.append(" duplicateBlockCount=\"").append(duplicateBlockCount).append('"');
		buffer.append(" duplicateSetCount=\"").append(duplicateSetCount).append('"');
		buffer.append(" totalFileCount=\"").append(totalFileCount).append('"');
		buffer.append(" totalRawLineCount=\"").append(totalRawLineCount).append('"');
		buffer.append(" totalSignificantLineCount=\"").append(totalSignificantLineCount).append('"');
		buffer.append(" processingTime=\"").append(processingTime).append("\"/>");
		@out.println(buffer.toString());
		// Closes the check and root elements left open by printStart; the base class then flushes
		// and closes the stream.
		@out.println(" </check>");
		@out.println("</similarityAnalyser>");
	}

	// Escapes the characters that XML reserves in text and attribute values.
	private static string escape(string str)
	{
		// Each character is checked on its own, so "<a & b>" becomes "&lt;a &amp; b&gt;", and any
		// other character is copied unchanged.
		java.lang.StringBuffer buffer = new java.lang.StringBuffer();
		foreach (char c in str)
		{
			switch (c)
			{
				case '&': buffer.append("&amp;"); break;
				case '<': buffer.append("&lt;"); break;
				case '>': buffer.append("&gt;"); break;
				case '"': buffer.append("&quot;"); break;
				case '\'': buffer.append("&apos;"); break;
				default: buffer.append(c); break;
			}
		}
		return buffer.toString();
	}
}
