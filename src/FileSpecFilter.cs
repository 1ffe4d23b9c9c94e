namespace au.com.rendaro.simian;

// File system filter.
internal sealed class FileSpecFilter : java.lang.Object, java.io.FileFilter
{
	private readonly java.io.File dir;
	private readonly string fileMask;

	private static readonly java.util.regex.Pattern CommaPattern = java.util.regex.Pattern.compile(",");
	private static readonly java.util.regex.Pattern QueryPattern = java.util.regex.Pattern.compile("\\?");
	private static readonly java.util.regex.Pattern StarPattern = java.util.regex.Pattern.compile("\\*");
	private static readonly java.util.regex.Pattern SpecialCharPattern = java.util.regex.Pattern.compile("[.+$^()\\[\\]{}|]");

	// Escapes the period, the plus of c++ and the other regex characters that a file name may
	// hold; ikvm needs a single backslash, anything else gets it escaped twice
	private static readonly string EscapeReplacement =
		!java.lang.String.instancehelper_equals(java.lang.System.getProperty("java.vm.name"), "IKVM.NET") ?
		"\\\\$0" :
		"\\$0";

	private readonly java.util.regex.Pattern fileNamePatternMatcher;
	private readonly bool recurse;

	// spec: a file system path that may contain wild cards
	// defaultMask: a comma separated list of file masks, for example *.java,*.cs
	public FileSpecFilter(string spec, string defaultMask, bool recurse)
	{
		Assert.Require(spec != null, "spec can't be null");
		Assert.Require(defaultMask != null, "defaultMask can't be null");
		string dirSpec = ".";
		string localSpec = spec;
		// The last forward slash wins. A backslash is used only when the spec has no forward slash
		// at all.
		int pos = GetIndex(spec);
		if (pos != -1)
		{
			// The directory keeps its trailing separator, and a spec with none is read from the
			// current directory.
			dirSpec = java.lang.String.instancehelper_substring(spec, 0, pos + 1);
			localSpec = java.lang.String.instancehelper_substring(spec, pos + 1);
			if (java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(localSpec)) == 0)
			{
				// We have just a directory, such as "c:/",
				// so set the spec to the default mask to match all files
				localSpec = defaultMask;
			}
		}
		// Canonicalising resolves relative and ".." parts and may throw if the path cannot be
		// resolved.
		dir = new java.io.File(dirSpec).getCanonicalFile();
		fileMask = localSpec;
		// Translates the masks into one anchored regex. Dots, pluses and other regex characters are
		// escaped first, so the ".*" produced for "*" is not escaped again. Commas become
		// alternatives, so "*.java,*.cs" matches either ending, ignoring case.
		fileNamePatternMatcher = java.util.regex.Pattern.compile("^" + CommaPattern.matcher(AsSequence(QueryPattern.matcher(AsSequence(StarPattern.matcher(AsSequence(SpecialCharPattern.matcher(AsSequence(localSpec)).replaceAll(EscapeReplacement))).replaceAll(".*"))).replaceAll("."))).replaceAll("|") + "$", java.util.regex.Pattern.CASE_INSENSITIVE);
		this.recurse = recurse;
	}

	private static java.lang.CharSequence AsSequence(string text)
	{
		return java.lang.CharSequence.Cast(text);
	}

	public java.io.File GetBaseDirectory()
	{
		return dir;
	}

	private static int GetIndex(string spec)
	{
		int pos = java.lang.String.instancehelper_lastIndexOf(spec, '/');
		// Returns -1 when the spec has no separator.
		return pos == -1 ? java.lang.String.instancehelper_lastIndexOf(spec, '\\') : pos;
	}

	public bool accept(java.io.File f)
	{
		// Directories are never accepted, even when their names match the mask.
		return fileNamePatternMatcher.matcher(AsSequence(f.getName())).matches() && !f.isDirectory();
	}

	public bool IsRecursive()
	{
		return recurse;
	}

	public string GetFileMask()
	{
		return fileMask;
	}
}
