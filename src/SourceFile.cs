namespace au.com.rendaro.simian;

// A source file.
public sealed class SourceFile : java.lang.Object
{
	private readonly string filename;
	private int rawLineCount;
	private int linesOfCodeCount;
	private bool audited;

	internal SourceFile(string filename)
	{
		Assert.Require(filename != null, "filename can't be null");
		this.filename = filename;
	}

	/// <summary>
	/// The language is checked for null but not kept.
	/// </summary>
	internal SourceFile(string filename, string language)
	{
		Assert.Require(filename != null, "filename can't be null");
		Assert.Require(language != null, "language can't be null");
		this.filename = filename;
	}

	/// <summary>
	/// Until this is called, both counts are 0.
	/// </summary>
	internal void SetCounts(int rawLineCount, int linesOfCodeCount)
	{
		this.rawLineCount = rawLineCount;
		this.linesOfCodeCount = linesOfCodeCount;
	}

	// Get the file extension, eg. java, cs
	public string getExtension()
	{
		// Only the last dot counts, so "a.tar.gz" gives "gz". A name with no dot gives an empty
		// string.
		int dot = java.lang.String.instancehelper_lastIndexOf(filename, '.');
		return dot == -1 ? "" : java.lang.String.instancehelper_toLowerCase(java.lang.String.instancehelper_substring(filename, dot + 1));
	}

	// Return the number of lines, including blank lines, comments etc.
	public int getRawLineCount()
	{
		return rawLineCount;
	}

	// Return the number of lines of trimmed code.
	public int getSignificantLineCount()
	{
		return linesOfCodeCount;
	}

	public bool isAudited()
	{
		return audited;
	}

	public string getFilename()
	{
		return filename;
	}

	/// <summary>
	/// Audited can only be set to true; nothing here sets it back to false.
	/// </summary>
	internal void MarkAudited()
	{
		audited = true;
	}
}
