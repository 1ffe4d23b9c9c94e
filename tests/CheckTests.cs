using System.Linq;
using au.com.rendaro.simian;
using Xunit;
using Assert = Xunit.Assert;

namespace SimilarityAnalyser.Tests
{
	/// <summary>The check: tokenizer, loader, blocks and index find each duplicated run at its full length.</summary>
	public class CheckTests
	{
		/// <summary>Distinct statements, one per line, numbered from..to.</summary>
		private static string Lines(int from, int to, string eol = "\n")
		{
			return string.Join(eol, Enumerable.Range(from, to - from + 1).Select(i => "v" + i + " = f" + i + "(w" + i + ");"));
		}

		[Fact]
		public void ReportsASharedRunOnceAtItsFullLength()
		{
			string shared = Lines(1, 8);
			var listener = Support.Check(new Options(), "a.java", shared, "b.java", shared, "c.java", Lines(20, 30));
			Assert.Equal(new[] { "8: a.java:1-8, b.java:1-8" }, listener.Sets);
			Assert.Equal(3, listener.Files.Count);
		}

		[Fact]
		public void AShorterRunInAThirdFileIsReportedWithTheLongerBlocksFlagged()
		{
			string shared = Lines(1, 10);
			var sets = Support.Check(new Options(), "a.java", shared, "b.java", shared, "c.java", Lines(1, 6) + "\n" + Lines(40, 42)).Sets;
			Assert.Equal(new[] { "10: a.java:1-10, b.java:1-10", "6: a.java:1-6*, b.java:1-6*, c.java:1-6" }, sets);
		}

		[Fact]
		public void AChangedLineBreaksTheRun()
		{
			// Line 6 differs only after a "//" inside a literal, which is text, not a comment. Lines 1-5
			// are below the threshold; lines 7-12 just reach it.
			string before = Lines(1, 5) + "\n";
			string after = "\n" + Lines(7, 12);
			var sets = Support.Check(new Options(),
				"a.java", before + "s = \"see //a\";" + after,
				"b.java", before + "s = \"see //b\";" + after).Sets;
			Assert.Equal(new[] { "6: a.java:7-12, b.java:7-12" }, sets);
		}

		[Fact]
		public void CommentsAndBlankLinesDoNotCount()
		{
			string commented = "// header\n" + Lines(1, 1) + "\n\n" + Lines(2, 2) + " // tail\n/* block\n   comment */\n"
				+ Lines(3, 3) + "\nv4 = /* inline */ f4(w4);\n" + Lines(5, 8);
			var listener = Support.Check(new Options(), "a.java", Lines(1, 8), "b.java", commented);
			Assert.Equal(new[] { "8: a.java:1-8, b.java:2-12" }, listener.Sets);
			SourceFile b = listener.Files[1];
			Assert.Equal(8, b.getSignificantLineCount());
			Assert.Equal(12, b.getRawLineCount());
		}

		[Fact]
		public void CarriageReturnLineBreaksCountOnce()
		{
			var sets = Support.Check(new Options(), "a.java", Lines(1, 8), "b.java", Lines(1, 8, "\r\n"), "c.java", Lines(1, 8, "\r")).Sets;
			Assert.Equal(new[] { "8: a.java:1-8, b.java:1-8, c.java:1-8" }, sets);
		}

		[Theory]
		[InlineData("rb")]
		[InlineData("abap")]
		[InlineData("sql")]
		[InlineData("txt")]
		public void EveryLanguageMatchesLineByLine(string extension)
		{
			// A run inside otherwise different files: a file read as one line would never match.
			string shared = Lines(1, 7);
			var sets = Support.Check(new Options(), "a." + extension, Lines(20, 21) + "\n" + shared, "b." + extension, shared + "\n" + Lines(30, 31)).Sets;
			Assert.Equal(new[] { "7: a." + extension + ":3-9, b." + extension + ":1-7" }, sets);
		}
	}
}
