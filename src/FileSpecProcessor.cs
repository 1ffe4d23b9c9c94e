namespace au.com.rendaro.simian;

internal sealed class FileSpecProcessor : java.lang.Object
{
	private readonly FileLoader fileLoader;

	private readonly FileSpecFilter fileSpec;

	/// <summary>
	/// Each processor builds its own FileLoader, so it does not share StreamLoader state with other
	/// processors.
	/// </summary>
	public FileSpecProcessor(FileSpecFilter fileSpec, Checker checker)
	{
		Assert.Require(fileSpec != null, "fileSpec can't be null");
		Assert.Require(checker != null, "checker can't be null");
		fileLoader = new FileLoader(checker);
		this.fileSpec = fileSpec;
	}

	/// <summary>
	/// Loads the files of the base directory that the filter accepts, in name order, then with
	/// recurse on each sub-directory below it in the same way, at any depth.
	/// </summary>
	public void Process()
	{
		Process(fileSpec.GetBaseDirectory());
	}

	private void Process(java.io.File dir)
	{
		java.io.File[] files = dir.listFiles(fileSpec);
		// listFiles gives null for a directory that does not exist or can't be read.
		Assert.Require(files != null, "can't read directory " + dir.getPath());
		java.util.Arrays.sort(files);
		fileLoader.load(files);
		if (fileSpec.IsRecursive())
		{
			java.io.File[] entries = dir.listFiles();
			java.util.Arrays.sort(entries);
			for (int i = 0; i < entries.Length; i++)
			{
				if (entries[i].isDirectory())
				{
					Process(entries[i]);
				}
			}
		}
	}
}
