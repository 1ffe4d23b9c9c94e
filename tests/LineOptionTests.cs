using au.com.rendaro.simian;
using Xunit;
using Assert = Xunit.Assert;

namespace SimilarityAnalyser.Tests
{
	public class LineOptionTests
	{
		/// <summary>Default options with threshold 3 and the option, when given, set to value.</summary>
		private static bool Matches(Option option, object value, string ext, string a, string b)
		{
			var options = new Options();
			options.setThreshold(3);
			if (value is bool on)
			{
				options.setOption(option, on);
			}
			else if (option != null)
			{
				options.setOption(option, value);
			}
			return Support.Check(options, "a." + ext, a, "b." + ext, b).Sets.Count > 0;
		}

		// Two Java files that differ only in what the option handles.
		[Theory]
		[InlineData("balanceParentheses", "f(1,\n2);\ng();\nh();\n", "f(1, 2);\ng();\nh();\n")]
		[InlineData("balanceSquareBrackets", "x = a[i +\nj];\ng();\nh();\n", "x = a[i + j];\ng();\nh();\n")]
		[InlineData("balanceCurlyBraces", "int[] a = {1,\n2};\ng();\nh();\n", "int[] a = {1, 2};\ng();\nh();\n")]
		[InlineData("ignoreCurlyBraces", "f();\n{\ng();\n}\nh();\n", "f();\ng();\nh();\n")]
		[InlineData("ignoreModifiers", "public int a;\nint b;\nint c;\n", "int a;\nint b;\nint c;\n")]
		public void OptionMatchesFilesThatDifferOnlyInWhatItHandles(string name, string a, string b)
		{
			Assert.True(Matches(Option.valueOf(name), true, "java", a, b));
			Assert.False(Matches(Option.valueOf(name), false, "java", a, b));
		}

		[Fact]
		public void IgnoreBlocksDropsMarkedLines()
		{
			string a = "f();\nstart\nq();\nend\ng();\nh();\n", b = "f();\ng();\nh();\n";
			Assert.True(Matches(Option.IGNORE_BLOCKS, BlockMarkers.Parse("start:end"), "java", a, b));
			Assert.False(Matches(null, null, "java", a, b));
		}

		[Fact]
		public void IgnoreRegionsDropsCSharpRegions()
		{
			string a = "f();\n#region R\nq();\n#endregion\ng();\nh();\n", b = "f();\ng();\nh();\n";
			Assert.True(Matches(Option.IGNORE_REGIONS, true, "cs", a, b));
			Assert.False(Matches(Option.IGNORE_REGIONS, false, "cs", a, b));
		}

		// A line holding one of the language's ignored words, such as a Java import, takes no part.
		[Fact]
		public void IgnoredWordsDropTheirLines()
		{
			Assert.True(Matches(null, null, "java", "f();\nimport a.b;\ng();\nh();\n", "f();\ng();\nh();\n"));
		}

		// VB: comments (holding a quote) go, keywords match whatever their case, Dim is a modifier,
		// End and Then are block words, and region lines are ignored.
		[Fact]
		public void VisualBasicMatchesWhateverTheCase()
		{
			string a = "Dim x As Integer\n#Region \"R\"\nIf x Then ' it's /* set\ny = 1\n#End Region\nEnd If\n";
			string b = "dim x as integer\nif x then\ny = 1\nend if\n";
			Assert.True(Matches(null, null, "vb", a, b));
		}

		[Fact]
		public void VisualBasicIgnoreRegionsDropsRegionLines()
		{
			string a = "x = 1\n#region \"R\"\nq = 2\n#If DEBUG Then\nw = 5\n#End If\nv = 6\n#end region\ny = 3\nz = 4\n", b = "x = 1\ny = 3\nz = 4\n";
			Assert.True(Matches(Option.IGNORE_REGIONS, true, "vb", a, b));
			Assert.False(Matches(Option.IGNORE_REGIONS, false, "vb", a, b));
		}

		[Fact]
		public void RubyBeginEndCommentsAreDropped()
		{
			Assert.True(Matches(null, null, "rb", "x = 1\n=begin\nnote\n=end\ny = 2\nz = 3\n", "x = 1\ny = 2\nz = 3\n"));
		}

		// A start marker inside a block nests: the block ends at the end marker of the outer one.
		// Markers of the same text pair up.
		[Fact]
		public void NestedMarkersEndAtTheOuterEnd()
		{
			string a = "f();\nstart\nstart\nq();\nend\nr();\nend\ng();\nh();\n", b = "f();\ng();\nh();\n";
			Assert.True(Matches(Option.IGNORE_BLOCKS, BlockMarkers.Parse("start:end"), "java", a, b));
			Assert.True(Matches(Option.IGNORE_BLOCKS, BlockMarkers.Parse("gen:gen"), "java", "f();\ngen\nq();\ngen\ng();\nh();\n", b));
		}

		// A parenthesis left open at the end of a file still gives its line, and the next file starts
		// afresh, with or without a final line break.
		[Fact]
		public void UnclosedParenthesisAtTheEndOfAFile()
		{
			var options = new Options();
			options.setThreshold(4);
			options.setOption(Option.BALANCE_PARENTHESES, true);
			string text = "f();\ng();\nh();\nk(1,\n";
			Assert.Equal("4: a.java:1-4, b.java:1-4", Support.Check(options, "a.java", text, "b.java", text).Sets[0]);
			Assert.Equal("4: a.java:1-4, b.java:1-4", Support.Check(options, "a.java", text.TrimEnd(), "b.java", text).Sets[0]);
		}
	}
}
