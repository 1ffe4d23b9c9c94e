/*
 * Opens each file as a buffered reader, hands its path and the reader to a StreamLoader, and
 * closes the reader in finally, even when loading throws. An array of files loads in array order,
 * and an exception stops the files after it.
 */
namespace au.com.rendaro.simian;

// A loader of files.
public sealed class FileLoader : java.lang.Object
{
	private readonly StreamLoader loader;

	public FileLoader(Checker c)
	{
		Assert.Require(c != null, "checker can't be null");
		loader = new StreamLoader(c);
	}

	public void load(java.io.File f)
	{
		Assert.Require(f != null, "file can't be null");
		java.io.BufferedReader stream = new java.io.BufferedReader(new java.io.FileReader(f));
		try
		{
			loader.load(f.getPath(), stream);
		}
		finally
		{
			stream.close();
		}
	}

	public void load(java.io.File[] files)
	{
		Assert.Require(files != null, "files can't be null");
		for (int i = 0; i < files.Length; i++)
		{
			load(files[i]);
		}
	}
}
