// Stands in for the IKVM runtime (Java class library on .NET), written from the project's callers:
// the attributes the compiled classes carry and the start-up calls of Module.Main.
using System;

namespace IKVM.Attributes
{
	// Java's access flags, as their class-file bits.
	[Flags]
	public enum Modifiers : ushort
	{
		Public = 0x0001,
		Private = 0x0002,
		Protected = 0x0004,
		Static = 0x0008,
		Final = 0x0010,
	}

	public sealed class ModifiersAttribute(Modifiers modifiers) : Attribute
	{
		public Modifiers Modifiers => modifiers;
	}

	public sealed class SourceFileAttribute(string file) : Attribute
	{
		public string SourceFile => file;
	}

	public sealed class ThrowsAttribute(string[] classes) : Attribute
	{
		public string[] Classes => classes;
	}

	public sealed class ImplementsAttribute(string[] interfaces) : Attribute
	{
		public string[] Interfaces => interfaces;
	}

	public sealed class InnerClassAttribute(string outerClass, Modifiers modifiers) : Attribute
	{
		public string OuterClass => outerClass;
		public Modifiers Modifiers => modifiers;
	}

	// Marks a member that Java reflection does not show.
	public sealed class HideFromReflectionAttribute : Attribute
	{
	}
}

namespace IKVM.Runtime
{
	public static class Startup
	{
		// The thread running main is Java's "main" thread.
		public static void EnterMainThread()
		{
			if (System.Threading.Thread.CurrentThread.Name == null)
				System.Threading.Thread.CurrentThread.Name = "main";
		}

		// The command-line arguments, without the program itself.
		public static string[] Glob() => Environment.GetCommandLineArgs()[1..];

		// Writes out what is still held for standard output and error.
		public static void ExitMainThread()
		{
			java.lang.System.@out.flush();
			java.lang.System.err.flush();
		}
	}

	public static class Util
	{
		// .NET's exceptions already stand for Java's here, so each maps to itself.
		public static Exception MapException(Exception x) => x;
	}
}
