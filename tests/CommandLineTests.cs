/*
 * Runs the built program as a separate process through Support.Run, in a fresh temporary folder
 * filled by Support.WriteFiles, and checks its exit code and what it prints. Most cases set the
 * threshold to 4 against two copies of five distinct lines, so a run that loads both files finds
 * one set and exits with 1, and a run that loads fewer or splits the lines exits with 0. Bad
 * arguments must exit non-zero and print the argument, a message and the usage, with no stack
 * trace.
 */
using System.IO;
using Xunit;

namespace SimilarityAnalyser.Tests
{
	/// <summary>The program as a user starts it: arguments, file specs, options, exit codes.</summary>
	public class CommandLineTests
	{
		/// <summary>
		/// Five distinct statements, each ending in a line break; any two files holding this text
		/// share five lines, above the threshold of 4 used below.
		/// </summary>
		private const string Code = "int a = 1;\nint b = 2;\nint c = 3;\nint d = 4;\nint e = 5;\n";

		/// <summary>
		/// Writes the same code under two names, which may include subfolders because WriteFiles
		/// creates them, and returns the folder.
		/// </summary>
		private static string Two(string one, string two)
		{
			return Support.WriteFiles(one, Code, two, Code);
		}

		[Fact]
		public void WildcardSpecLoadsOnlyMatchingFiles()
		{
			string dir = Support.WriteFiles("a.java", Code, "b.java", Code, "c.txt", Code);
			var run = Support.Run(dir, "-threshold=4", "*.java");
			Assert.Equal(1, run.Code);
			Assert.Contains("a.java", run.Out);
			Assert.Contains("b.java", run.Out);
			Assert.DoesNotContain("c.txt", run.Out);
			// The plus signs are part of the patterns, and the comma separates two patterns given
			// in one argument; both files must load for the exit code to be 1.
			var plus = Support.Run(Two("one.c++", "two.h++"), "-threshold=4", "*.c++,*.h++");
			Assert.Equal(1, plus.Code);
			Assert.Contains("two.h++", plus.Out);
			// Names with parentheses and brackets given in full still load both files, so exit
			// code 1 shows that neither name was lost.
			Assert.Equal(1, Support.Run(Two("a(1).java", "b[2].java"), "-threshold=4", "a(1).java", "b[2].java").Code);
		}

		[Fact]
		public void RecurseLoadsEverySubDirectory()
		{
			string dir = Two("x/one.java", "x/y/z/two.java");
			// Without recursion the pattern reaches only x/one.java, so a single file is loaded,
			// nothing is duplicated and the code is 0.
			Assert.Equal(0, Support.Run(dir, "-threshold=4", "x/*.java").Code);
			var run = Support.Run(dir, "-threshold=4", "-recurse=x/*.java");
			Assert.Equal(1, run.Code);
			Assert.Contains("one.java", run.Out);
			Assert.Contains("two.java", run.Out);
		}

		[Fact]
		public void ConfigLinesAreArguments()
		{
			string dir = Two("a.java", "b.java");
			// The padded option and the blank line still work, showing that config lines are
			// trimmed and empty ones skipped.
			File.WriteAllText(Path.Combine(dir, "args.txt"), "  -threshold=4  \n\n*.java\n");
			var run = Support.Run(dir, "-config=args.txt");
			Assert.Equal(1, run.Code);
			Assert.Contains("b.java", run.Out);
		}

		[Fact]
		public void FormattersGoToFileAndStandardOutput()
		{
			string dir = Two("a.java", "b.java");
			// Each formatter writes on its own: the XML goes only to out.xml in the working
			// folder, and standard output holds only the emacs lines.
			var run = Support.Run(dir, "-threshold=4", "-formatter=XML:out.xml", "-formatter=emacs", "*.java");
			Assert.Equal(1, run.Code);
			string xml = File.ReadAllText(Path.Combine(dir, "out.xml"));
			Assert.Contains("b.java", xml);
			Assert.Contains("b.java:1:", run.Out);
			Assert.DoesNotContain("<set", run.Out);
		}

		[Theory]
		[InlineData(0, "-failOnDuplication-")]
		[InlineData(1, "-failOnDuplication-", "-failOnDuplication")]
		public void ExitCodeFollowsFailOnDuplication(int code, params string[] option)
		{
			string dir = Two("a.java", "b.java");
			// In the second case the option is given twice and the later, plain form decides, so
			// duplication gives exit code 1.
			Assert.Equal(code, Support.Run(dir, [.. option, "-threshold=4", "*.java"]).Code);
		}

		[Fact]
		public void LanguageForcesTheParser()
		{
			// Only as Java is the differing comment dropped, making all five lines equal.
			string text = "int a = 1;\nint b = 2;\nint c = 3; // one\nint d = 4;\nint e = 5;\n";
			string dir = Support.WriteFiles("a.txt", text, "b.txt", text.Replace("one", "two"));
			Assert.Equal(0, Support.Run(dir, "-threshold=4", "*.txt").Code);
			Assert.Equal(1, Support.Run(dir, "-threshold=4", "-language=Java", "*.txt").Code);
		}

		[Fact]
		public void NoArgumentsShowsTheUsage()
		{
			// A run with no arguments prints the usage and counts as success.
			var run = Support.Run(Support.NewFolder());
			Assert.Equal(0, run.Code);
			Assert.Contains("Usage: SimilarityAnalyser", run.Out);
			Assert.Contains("-threshold=COUNT", run.Out);
			Assert.Contains("-failOnDuplication[+|-]", run.Out);
			Assert.Contains("cplusplus", run.Out);
		}

		[Theory]
		[InlineData("-nosuchOption", "unknown option")]
		[InlineData("-threshold=1", "threshold can't be less than 2")]
		[InlineData("-threshold=many", "-threshold=many")]
		[InlineData("-language=klingon", "unknown language")]
		[InlineData("-formatter=html", "unknown formatter type")]
		[InlineData("-ignoreBlocks=nocolon", "invalid block markers")]
		[InlineData("-config=missing.txt", "-config=missing.txt")]
		[InlineData("-config=", "No such file")]
		[InlineData("-formatter=xml:", "No such file")]
		[InlineData("-ignoreNumbers=yes", "no value is taken")]
		[InlineData("x/\\q.java", "Invalid pattern")]
		public void BadArgumentIsNamedWithUsage(string argument, string message)
		{
			// The pattern after the bad argument makes it one of several arguments; the folder is
			// empty, so only the argument can cause the failure.
			var run = Support.Run(Support.NewFolder(), argument, "*.java");
			Assert.NotEqual(0, run.Code);
			Assert.Contains("Invalid argument " + argument + ":", run.Out);
			Assert.Contains(message, run.Out);
			Assert.Contains("Usage:", run.Out);
			// Stack trace frames in .NET start with "   at ", so their absence from both streams
			// shows that the error was reported rather than left unhandled.
			Assert.DoesNotContain("   at ", run.Out + run.Err);
		}
	}
}
