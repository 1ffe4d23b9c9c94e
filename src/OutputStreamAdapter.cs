namespace au.com.rendaro.simian;

/// <summary>
/// Passes writes and flushes on to the stream it wraps, and leaves that stream open on close, so a
/// listener that closes its stream never closes standard output.
/// </summary>
internal sealed class OutputStreamAdapter : java.io.OutputStream
{
	private readonly java.io.OutputStream stream;

	public OutputStreamAdapter(java.io.OutputStream stream)
	{
		Assert.Require(stream != null, "stream can't be null");
		this.stream = stream;
	}

	public override void write(int b)
	{
		stream.write(b);
	}

	public override void write(byte[] b, int off, int len)
	{
		stream.write(b, off, len);
	}

	public override void flush()
	{
		stream.flush();
	}

	/// <summary>
	/// Flushes what was written, but the wrapped stream stays open.
	/// </summary>
	public override void close()
	{
		stream.flush();
	}
}
