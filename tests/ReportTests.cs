/*
 * Runs the built program on files in a temporary folder and reads its report in the plain, emacs,
 * vs and xml formats. Each test checks where the duplicated blocks are said to lie, the summary
 * figures, and, for the xml format, that the output parses as one document. The last test shows
 * that blocks flagged as lying inside a longer set are listed but left out of the counts, and that
 * a report written to a file doesn't also go to standard output.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace SimilarityAnalyser.Tests
{
	public class ReportTests
	{
		/// <summary>
		/// Three distinct lines with no final line break; both files below repeat them, so with
		/// threshold 3 they form one set.
		/// </summary>
		private const string Run = "x = 1;\ny(2);\nreturn z;";

		// The second file repeats a.java's three lines after one line of its own; its name needs
		// escaping in xml.
		private static string TwoFiles() => Support.WriteFiles("a.java", Run, "b&'.java", "break;\n" + Run);

		[Theory]
		[InlineData("plain", @"^ Between lines 1 and 3 in .*a\.java$", @"^ Between lines 2 and 4 in .*b&'\.java$")]
		[InlineData("emacs", @"^.*a\.java:1: 3 duplicate lines, to line 3$", @"^.*b&'\.java:2: 3 duplicate lines, to line 4$")]
		[InlineData("vs", @"^.*a\.java\(1\): 3 duplicate lines, to line 3$", @"^.*b&'\.java\(2\): 3 duplicate lines, to line 4$")]
		public void TextFormatsListTheSetAndGiveTheFigures(string format, string blockA, string blockB)
		{
			var (code, output, _) = Support.Run(TwoFiles(), "-threshold=3", "-formatter=" + format, "*.java");
			output = output.Replace("\r\n", "\n");
			Assert.Equal(1, code);
			Assert.Contains("Options: {", output);
			Assert.Contains("Found 3 duplicate lines in the following files:\n", output);
			Assert.Matches(new Regex(blockA, RegexOptions.Multiline), output);
			Assert.Matches(new Regex(blockB, RegexOptions.Multiline), output);
			// a.java has 3 lines and b.java 4 (break; then the run), giving 7 significant and 7
			// raw lines, and two blocks of 3 give 6 duplicate lines.
			Assert.Contains("Found 6 duplicate lines in 2 blocks in 2 files\nProcessed a total of 7 significant (7 raw) lines in 2 files\n", output);
		}

		[Fact]
		public void XmlIsOneDocumentWithTheSetAndFigures()
		{
			var (_, output, _) = Support.Run(TwoFiles(), "-threshold=3", "-formatter=xml", "*.java");
			// Standard output can carry text before the document, so parsing starts at the XML
			// declaration.
			var root = XDocument.Parse(output.Substring(output.IndexOf("<?xml"))).Root;
			Assert.Equal("2.2.10", (string)root.Attribute("version"));
			var check = root.Element("check");
			Assert.Equal("3", check.Elements("option").Single(o => (string)o.Attribute("name") == "threshold").Attribute("value").Value);
			var set = check.Elements("set").Single();
			Assert.Equal("3", (string)set.Attribute("lineCount"));
			var blocks = set.Elements("block").Select(b => Path.GetFileName((string)b.Attribute("sourceFile")) + ":" + b.Attribute("startLineNumber").Value + "-" + b.Attribute("endLineNumber").Value).OrderBy(s => s);
			Assert.Equal(new[] { "a.java:1-3", "b&'.java:2-4" }, blocks);
			var summary = check.Element("summary");
			// The two arrays pair up by position: 2 duplicate files, 6 duplicate lines, 2 blocks,
			// 1 set, 2 files in all, 7 raw and 7 significant lines.
			Assert.Equal(new[] { "2", "6", "2", "1", "2", "7", "7" },
				new[] { "duplicateFileCount", "duplicateLineCount", "duplicateBlockCount", "duplicateSetCount", "totalFileCount", "totalRawLineCount", "totalSignificantLineCount" }.Select(n => (string)summary.Attribute(n)));
		}

		[Fact]
		public void FlaggedBlocksAreListedNotCountedAndFilesCountOnceInTheOutputFile()
		{
			// a and b share four lines; c has their first three twice, so a's and b's
			// three-line blocks lie inside the four-line set and c has two blocks.
			string dir = Support.WriteFiles("a.java", Run + "\ncontinue;", "b.java", Run + "\ncontinue;", "c.java", Run + "\nthrow e;\n" + Run);
			// The report goes to out.txt in the folder, so standard output must hold no block
			// lines.
			var (code, output, _) = Support.Run(dir, "-threshold=3", "-formatter=plain:out.txt", "*.java");
			string report = File.ReadAllText(Path.Combine(dir, "out.txt")).Replace("\r\n", "\n");
			Assert.Equal(1, code);
			Assert.DoesNotContain("Between", output);
			var listed = Regex.Matches(report, @"Between lines (\d+) and (\d+) in .*(\w)\.java").Select(m => m.Groups[3] + ":" + m.Groups[1] + "-" + m.Groups[2]);
			Assert.Equal(new[] { "a:1-4", "b:1-4", "a:1-3", "b:1-3", "c:1-3", "c:5-7" }.OrderBy(s => s), listed.OrderBy(s => s));
			// The four-line set counts a:1-4 and b:1-4 (8 lines), and the three-line set counts
			// c:1-3 and c:5-7 (6 lines); the flagged a:1-3 and b:1-3 are listed but not counted,
			// giving 14 lines in 4 blocks in 3 files.
			Assert.Contains("Found 14 duplicate lines in 4 blocks in 3 files\n", report);
		}
	}
}
