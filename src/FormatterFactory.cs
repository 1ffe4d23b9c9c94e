/*
 * Maps a report format name to an audit listener that writes to a given stream. Names are compared
 * exactly, so callers pass them in lower case. The four constants are the only names that
 * IsSupportedType accepts and CreateListener builds.
 */
namespace au.com.rendaro.simian;

internal sealed class FormatterFactory : java.lang.Object
{
	public const string PlainFormat = "plain";

	public const string XmlFormat = "xml";

	public const string EmacsFormat = "emacs";

	public const string VsFormat = "vs";

	/// <summary>
	/// The constructor is private and calls Assert.Fail, so the class offers only static members.
	/// </summary>
	private FormatterFactory()
	{
		Assert.Fail("Constructor should not be called");
	}

	public static bool IsSupportedType(string str)
	{
		Assert.Require(str != null, "type can't be null");
		return java.lang.String.instancehelper_equals(str, PlainFormat) || java.lang.String.instancehelper_equals(str, XmlFormat) || java.lang.String.instancehelper_equals(str, EmacsFormat) || java.lang.String.instancehelper_equals(str, VsFormat);
	}

	public static AuditListener CreateListener(string str, java.io.OutputStream stream, bool verbose)
	{
		Assert.Require(str != null, "type can't be null");
		Assert.Require(stream != null, "out can't be null");
		// Each supported name picks its listener and gives it the same stream and verbose flag;
		// any other name is passed to Assert.Fail.
		BaseAuditListener fileAuditListener = null;
		if (java.lang.String.instancehelper_equals(str, PlainFormat))
		{
			fileAuditListener = new PlainAuditListener(stream, verbose);
		}
		else if (java.lang.String.instancehelper_equals(str, XmlFormat))
		{
			fileAuditListener = new XmlAuditListener(stream, verbose);
		}
		else if (java.lang.String.instancehelper_equals(str, EmacsFormat))
		{
			fileAuditListener = new EmacsAuditListener(stream, verbose);
		}
		else if (java.lang.String.instancehelper_equals(str, VsFormat))
		{
			fileAuditListener = new VsAuditListener(stream, verbose);
		}
		else
		{
			Assert.Fail(new java.lang.StringBuffer().append("Invalid type: ").append(str).toString());
		}
		return fileAuditListener;
	}
}
