// Stands in for the IKVM runtime (Java class library on .NET), written from the project's callers:
// java.lang with the members the project calls, doing the work on .NET's own classes.
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using SysException = System.Exception;

namespace java.lang
{
	// Root of the Java classes: .NET's GetHashCode/Equals/ToString forward to the Java members.
	public class Object
	{
		public virtual int hashCode() => RuntimeHelpers.GetHashCode(this);
		public virtual bool equals(object obj) => ReferenceEquals(this, obj);
		public virtual string toString() => GetType().FullName.Replace('+', '$') + "@" + hashCode().ToString("x");
		public override int GetHashCode() => hashCode();
		public override bool Equals(object obj) => equals(obj);
		public override string ToString() => toString();
	}

	public interface Comparable
	{
		int compareTo(object obj);
	}

	// A string as the regex classes take it.
	public sealed class CharSequence
	{
		private readonly string text;
		private CharSequence(string text) => this.text = text;
		public static CharSequence Cast(string text) => new CharSequence(text);
		public override string ToString() => text;
	}

	// Java's String methods on .NET strings: ordinal comparisons, end index exclusive.
	public static class String
	{
		public static bool instancehelper_equals(string s, object obj) => s.Equals(obj);
		public static string instancehelper_substring(string s, int begin) => s.Substring(begin);
		public static string instancehelper_substring(string s, int begin, int end) => s.Substring(begin, end - begin);
		public static int instancehelper_indexOf(string s, string str) => s.IndexOf(str, global::System.StringComparison.Ordinal);
		/// <summary>
		/// The code point is cut down to one char, unlike Java, which also finds a supplementary
		/// character given as a code point above 0xFFFF.
		/// </summary>
		public static int instancehelper_lastIndexOf(string s, int ch) => s.LastIndexOf((char)ch);
		public static bool instancehelper_startsWith(string s, string prefix) => s.StartsWith(prefix, global::System.StringComparison.Ordinal);
		public static bool instancehelper_endsWith(string s, string suffix) => s.EndsWith(suffix, global::System.StringComparison.Ordinal);
		/// <summary>
		/// Lower-cases by invariant rules, whereas Java's toLowerCase() follows the default locale,
		/// so a Turkish locale in Java maps 'I' to a dotless i that this stub never gives.
		/// </summary>
		public static string instancehelper_toLowerCase(string s) => s.ToLowerInvariant();
		public static int instancehelper_length(string s) => s.Length;
		public static char instancehelper_charAt(string s, int index) => s[index];

		// Drops every character up to ' ' at both ends.
		public static string instancehelper_trim(string s)
		{
			int begin = 0, end = s.Length;
			while (begin < end && s[begin] <= ' ') begin++;
			while (end > begin && s[end - 1] <= ' ') end--;
			return s.Substring(begin, end - begin);
		}

		// s[0]*31^(n-1) + ... + s[n-1], wrapping as Java's int does.
		public static int instancehelper_hashCode(string s)
		{
			int h = 0;
			foreach (char c in s) h = unchecked(31 * h + c);
			return h;
		}
	}

	public static class Character
	{
		public static bool isUpperCase(char ch) => char.IsUpper(ch);
		public static bool isLowerCase(char ch) => char.IsLower(ch);
	}

	public sealed class Integer : Object
	{
		private readonly int value;
		public Integer(int value) => this.value = value;
		public int intValue() => value;
		public override int hashCode() => value;
		public override bool equals(object obj) => obj is Integer other && other.value == value;
		public override string toString() => value.ToString(CultureInfo.InvariantCulture);

		// An optional sign and decimal digits, nothing else.
		public static int parseInt(string s)
		{
			// A null string gets the same "For input string" message as bad text here, unlike
			// Java, which reports a null string separately; and only ASCII digits are read, where
			// Java's parseInt also accepts other Unicode decimal digits.
			int value;
			if (s == null || !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
				throw new NumberFormatException("For input string: \"" + s + "\"");
			return value;
		}
	}

	public sealed class Boolean : Object
	{
		public static readonly Boolean TRUE = new Boolean(true);
		private readonly bool value;
		private Boolean(bool value) => this.value = value;
		public override string toString() => value ? "true" : "false";
	}

	public static class Double
	{
		// Shortest digits that read back as d: plain between 10^-3 and 10^7, else d.dddEn.
		public static string toString(double d)
		{
			if (double.IsNaN(d)) return "NaN";
			if (double.IsInfinity(d)) return d > 0 ? "Infinity" : "-Infinity";
			string sign = double.IsNegative(d) ? "-" : "";
			d = global::System.Math.Abs(d);
			if (d == 0) return sign + "0.0";
			string r = d.ToString("R", CultureInfo.InvariantCulture);
			int e = r.IndexOf('E');
			string mantissa = e < 0 ? r : r.Substring(0, e);
			int dot = mantissa.IndexOf('.');
			// The value is 0.digits * 10^point.
			int point = (dot < 0 ? mantissa.Length : dot) + (e < 0 ? 0 : int.Parse(r.Substring(e + 1), CultureInfo.InvariantCulture));
			string digits = mantissa.Replace(".", "");
			int lead = digits.Length - digits.TrimStart('0').Length;
			digits = digits.Substring(lead).TrimEnd('0');
			point -= lead;
			if (d >= 1e-3 && d < 1e7)
			{
				if (point <= 0) return sign + "0." + new string('0', -point) + digits;
				if (point >= digits.Length) return sign + digits + new string('0', point - digits.Length) + ".0";
				return sign + digits.Substring(0, point) + "." + digits.Substring(point);
			}
			return sign + digits[0] + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + (point - 1);
		}
	}

	public sealed class StringBuffer : Object
	{
		private readonly StringBuilder buffer = new StringBuilder();
		/// <summary>
		/// None of these methods takes a lock, unlike Java's StringBuffer, whose methods are
		/// synchronized.
		/// </summary>
		public StringBuffer append(string s) { buffer.Append(s ?? "null"); return this; }
		public StringBuffer append(object obj) => append(obj == null ? "null" : obj.ToString());
		public StringBuffer append(int i) { buffer.Append(i.ToString(CultureInfo.InvariantCulture)); return this; }
		public StringBuffer append(long l) { buffer.Append(l.ToString(CultureInfo.InvariantCulture)); return this; }
		public StringBuffer append(char c) { buffer.Append(c); return this; }
		public int length() => buffer.Length;
		public override string toString() => buffer.ToString();
	}

	public static class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(new java.io.FileOutputStream(global::System.Console.OpenStandardOutput()));
		public static readonly java.io.PrintStream err = new java.io.PrintStream(new java.io.FileOutputStream(global::System.Console.OpenStandardError()));

		public static long currentTimeMillis() => global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

		// The code asks only which virtual machine it runs on.
		public static string getProperty(string key) => key == "java.vm.name" ? "IKVM.NET" : null;

		// Ends the process with the code, after what was printed has been written.
		public static void exit(int status)
		{
			@out.flush();
			err.flush();
			global::System.Environment.Exit(status);
		}
	}

	public sealed class Thread : Object
	{
		private readonly global::System.Threading.Thread thread;
		private Thread(global::System.Threading.Thread thread) => this.thread = thread;
		public static Thread currentThread() => new Thread(global::System.Threading.Thread.CurrentThread);
		public string getName() => thread.Name ?? "Thread-" + thread.ManagedThreadId;
		public ThreadGroup getThreadGroup() => ThreadGroup.Main;
	}

	public sealed class ThreadGroup : Object
	{
		internal static readonly ThreadGroup Main = new ThreadGroup();

		// Prints the exception, its stack and its causes to standard error.
		public void uncaughtException(Thread t, SysException e)
		{
			System.err.println("Exception in thread \"" + t.getName() + "\" " + Throwable.Describe(e));
			System.err.flush();
		}
	}

	public class Throwable : SysException
	{
		private readonly string message;
		private SysException cause;
		public Throwable() { }
		public Throwable(string message) : base(message) => this.message = message;
		public string getMessage() => message;
		public SysException getCause() => cause;

		public Throwable initCause(SysException cause)
		{
			// Java also refuses a throwable as its own cause with IllegalArgumentException; this
			// stub does not check for that.
			if (this.cause != null) throw new IllegalStateException("Can't overwrite cause");
			this.cause = cause;
			return this;
		}

		public override string ToString() => GetType().FullName + (message != null ? ": " + message : "");

		internal static string Describe(SysException e)
		{
			Throwable t = e as Throwable;
			if (t == null) return e.ToString();
			string text = t.ToString() + (t.StackTrace != null ? "\n" + t.StackTrace : "");
			return t.cause != null ? text + "\nCaused by: " + Describe(t.cause) : text;
		}
	}

	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException() { }
		public IllegalStateException(string message) : base(message) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }
		public IllegalArgumentException(string message) : base(message) { }
	}

	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException(string message) : base(message) { }
	}

	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
	}

	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
		public UnsupportedOperationException(string message) : base(message) { }
	}

	public class Error : Throwable
	{
		public Error(string message) : base(message) { }
	}

	public class NoClassDefFoundError : Error
	{
		public NoClassDefFoundError(string message) : base(message) { }
	}
}
