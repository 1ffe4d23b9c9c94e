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
}
