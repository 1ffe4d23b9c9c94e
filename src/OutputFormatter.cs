/*
 * Holds a report format and a target file; the constructor starts from the plain format.
 */
namespace au.com.rendaro.simian;

public class OutputFormatter : java.lang.Object
{
	private string type;

	private java.io.File toFile;

	public OutputFormatter()
	{
		setType("plain");
	}

	public virtual void setType(string str)
	{
		Assert.Require(str != null, "type can't be null");
		// The name is lowercased before the check, so "XML" or "Xml" selects the xml format.
		type = java.lang.String.instancehelper_toLowerCase(str);
		if (!FormatterFactory.IsSupportedType(type))
		{
			throw new java.lang.NoClassDefFoundError("org.apache.tools.ant.BuildException");
		}
	}

	public virtual void setToFile(java.io.File f)
	{
		Assert.Require(f != null, "toFile can't be null");
		toFile = f;
	}
}
