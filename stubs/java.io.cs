// Stands in for the IKVM runtime (Java class library on .NET), written from the project's callers:
// java.io on .NET's FileInfo/Directory, Stream and TextReader.
using System.IO;
using System.Text;
using java.lang;

namespace java.io
{
	public class IOException : Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}

	public interface FileFilter
	{
		bool accept(File f);
	}

	// A path name, kept with single separators and no trailing one; ordered by path.
	public class File : Object, System.IComparable
	{
		public static readonly string separator = Path.DirectorySeparatorChar.ToString();

		private readonly string path;

		public File(string pathname)
		{
			char sep = Path.DirectorySeparatorChar;
			string p = pathname.Replace(Path.AltDirectorySeparatorChar, sep);
			while (p.Contains(separator + separator)) p = p.Replace(separator + separator, separator);
			// A root such as "/" or "c:\" keeps its separator.
			if (p.Length > 1 && p[p.Length - 1] == sep && p[p.Length - 2] != ':') p = p.Substring(0, p.Length - 1);
			path = p;
		}

		public File(File parent, string child) : this(parent.path + separator + child) { }

		public string getPath() => path;
		public string getName() => path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
		public bool isDirectory() => Directory.Exists(path);
		public File getCanonicalFile() => new File(Path.GetFullPath(path));

		// Null when this is not a directory or can't be read.
		public File[] listFiles()
		{
			if (!Directory.Exists(path)) return null;
			try
			{
				return System.Array.ConvertAll(Directory.GetFileSystemEntries(path), e => new File(this, Path.GetFileName(e)));
			}
			catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException)
			{
				return null;
			}
		}

		public File[] listFiles(FileFilter filter)
		{
			File[] files = listFiles();
			return files == null ? null : System.Array.FindAll(files, filter.accept);
		}

		public int CompareTo(object obj) => string.CompareOrdinal(path, ((File)obj).path);
		public override string toString() => path;

		// Opens the file, turning .NET's failure into Java's FileNotFoundException.
		internal static T Open<T>(string name, System.Func<string, T> open)
		{
			try
			{
				return open(name);
			}
			catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException || e is System.ArgumentException)
			{
				// An empty name is refused by .NET before it is looked up; Java finds no such file.
				bool missing = e is System.IO.FileNotFoundException || e is DirectoryNotFoundException || e is System.ArgumentException;
				throw new FileNotFoundException(name + " (" + (missing ? "No such file or directory" : e.Message) + ")");
			}
		}
	}

	public abstract class InputStream : Object
	{
		// The next byte, or -1 at the end.
		public abstract int read();

		// Nothing to release by default.
		public virtual void close() { }
	}

	public abstract class OutputStream : Object
	{
		public abstract void write(int b);
		public virtual void write(byte[] b) => write(b, 0, b.Length);

		public virtual void write(byte[] b, int off, int len)
		{
			for (int i = 0; i < len; i++) write(b[off + i]);
		}

		// Nothing buffered or held by default.
		public virtual void flush() { }
		public virtual void close() { }
	}

	public class FileOutputStream : OutputStream
	{
		private readonly Stream stream;

		public FileOutputStream(string name) : this(File.Open(name, n => (Stream)new FileStream(n, FileMode.Create, FileAccess.Write))) { }
		public FileOutputStream(File file) : this(file.getPath()) { }
		internal FileOutputStream(Stream stream) => this.stream = stream;

		public override void write(int b) => stream.WriteByte((byte)b);
		public override void write(byte[] b, int off, int len) => stream.Write(b, off, len);
		public override void flush() => stream.Flush();
		public override void close() => stream.Dispose();
	}

	// Prints text as UTF-8 bytes, lines ending with "\n".
	public class PrintStream : OutputStream
	{
		private static readonly Encoding Utf8 = new UTF8Encoding(false);

		private readonly OutputStream @out;

		public PrintStream(OutputStream @out) => this.@out = @out;

		public void print(string s)
		{
			byte[] bytes = Utf8.GetBytes(s ?? "null");
			@out.write(bytes, 0, bytes.Length);
		}

		public void println(string s) => print(s + "\n");
		public void println() => print("\n");
		public override void write(int b) => @out.write(b);
		public override void write(byte[] b, int off, int len) => @out.write(b, off, len);
		public override void flush() => @out.flush();
		public override void close() => @out.close();
	}

	public abstract class Reader : Object
	{
		// The next character, or -1 at the end.
		public abstract int read();
		public abstract void close();
	}

	// Reads characters that a .NET TextReader decodes.
	public class InputStreamReader : Reader
	{
		private readonly TextReader text;

		public InputStreamReader(InputStream @in) : this(new StreamReader(new InputStreamAdapter(@in), new UTF8Encoding(false), false)) { }
		internal InputStreamReader(TextReader text) => this.text = text;

		public override int read() => text.Read();
		public override void close() => text.Dispose();

		// An InputStream seen as a .NET Stream, read byte by byte; disposing it closes the InputStream.
		private sealed class InputStreamAdapter : Stream
		{
			private readonly InputStream @in;

			internal InputStreamAdapter(InputStream @in) => this.@in = @in;

			public override int Read(byte[] buffer, int offset, int count)
			{
				int n = 0, b;
				while (n < count && (b = @in.read()) != -1) buffer[offset + n++] = (byte)b;
				return n;
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing) @in.close();
				base.Dispose(disposing);
			}

			public override bool CanRead => true;
			public override bool CanSeek => false;
			public override bool CanWrite => false;
			public override long Length => throw new System.NotSupportedException();
			public override long Position { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }
			public override void Flush() => throw new System.NotSupportedException();
			public override long Seek(long offset, SeekOrigin origin) => throw new System.NotSupportedException();
			public override void SetLength(long value) => throw new System.NotSupportedException();
			public override void Write(byte[] buffer, int offset, int count) => throw new System.NotSupportedException();
		}
	}

	// A file's text as UTF-8, or as the encoding its byte order mark names.
	public class FileReader : InputStreamReader
	{
		public FileReader(string fileName) : base(File.Open(fileName, n => new StreamReader(n, new UTF8Encoding(false), true))) { }
		public FileReader(File file) : this(file.getPath()) { }
	}

	public class BufferedReader : Reader
	{
		private readonly Reader @in;
		// Set after a line ended with '\r', so that a '\n' straight after it is skipped.
		private bool skipLineFeed;

		public BufferedReader(Reader @in) => this.@in = @in;

		public override int read()
		{
			int c = @in.read();
			if (skipLineFeed)
			{
				skipLineFeed = false;
				if (c == '\n') c = @in.read();
			}
			return c;
		}

		// The next line without its "\n", "\r" or "\r\n"; null at the end.
		public string readLine()
		{
			StringBuilder line = new StringBuilder();
			int c;
			while ((c = read()) != -1 && c != '\n' && c != '\r') line.Append((char)c);
			skipLineFeed = c == '\r';
			return c == -1 && line.Length == 0 ? null : line.ToString();
		}

		public override void close() => @in.close();
	}
}
