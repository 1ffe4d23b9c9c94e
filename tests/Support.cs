using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using au.com.rendaro.simian;

namespace SimilarityAnalyser.Tests
{
	/// <summary>Records what the check reports: each set as "LINES: file:start-end[*], ...".</summary>
	internal sealed class RecordingListener : AuditListener
	{
		public readonly List<string> Sets = new List<string>();
		public readonly List<SourceFile> Files = new List<SourceFile>();
		private List<string> blocks;
		private int lines;

		public void startCheck(Options options) { }
		public void endCheck() { }
		public void fileProcessed(SourceFile sourceFile) { Files.Add(sourceFile); }
		public void startSet(int lineCount) { lines = lineCount; blocks = new List<string>(); }

		public void block(SourceFile sourceFile, int startLine, int endLine, bool flag)
		{
			blocks.Add(Path.GetFileName(sourceFile.getFilename()) + ":" + startLine + "-" + endLine + (flag ? "*" : ""));
		}

		public void endSet() { blocks.Sort(); Sets.Add(lines + ": " + string.Join(", ", blocks)); }
	}

	internal static class Support
	{
		/// <summary>A new empty folder under the system's temporary folder.</summary>
		public static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "sa-" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>Writes the files (name, text pairs) into a new folder and returns its path.</summary>
		public static string WriteFiles(params string[] nameThenText)
		{
			string dir = NewFolder();
			for (int i = 0; i < nameThenText.Length; i += 2)
			{
				string path = Path.Combine(dir, nameThenText[i]);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, nameThenText[i + 1]);
			}
			return dir;
		}

		/// <summary>Checks the files as the program joins the parts: Checker, FileLoader, listener.</summary>
		public static RecordingListener Check(Options options, params string[] nameThenText)
		{
			string dir = WriteFiles(nameThenText);
			var listener = new RecordingListener();
			var checker = new Checker(listener, options);
			var loader = new FileLoader(checker);
			for (int i = 0; i < nameThenText.Length; i += 2)
			{
				loader.load(new java.io.File(Path.Combine(dir, nameThenText[i])));
			}
			checker.check();
			return listener;
		}

		/// <summary>Runs the built program as a process in the folder; gives its exit code and output.</summary>
		public static (int Code, string Out, string Err) Run(string workDir, params string[] args)
		{
			string dll = typeof(Checker).Assembly.Location;
			var info = new ProcessStartInfo("dotnet") { WorkingDirectory = workDir, RedirectStandardOutput = true, RedirectStandardError = true };
			info.ArgumentList.Add(dll);
			foreach (string arg in args)
			{
				info.ArgumentList.Add(arg);
			}
			using var process = Process.Start(info);
			var err = process.StandardError.ReadToEndAsync();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return (process.ExitCode, output, err.Result);
		}
	}
}
