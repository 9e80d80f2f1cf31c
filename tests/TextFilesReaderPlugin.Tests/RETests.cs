/*
 * Checks RE.Match on "xaay": the first match's text, then both groups of each match, unmatched
 * ones empty.
 */
using System.Collections.Generic;
using Functions;
using Xunit;

namespace TextFilesReaderPlugin.Tests
{
	public class RETests
	{
		[Fact]
		public void MatchListsMatchedTextThenEachGroupOfEveryMatch()
		{
			List<string> m;
			Assert.True(RE.Match("(a)(b)?", "xaay", out m));
			Assert.Equal(new[] { "a", "a", "", "a", "" }, m);
			Assert.False(RE.Match("z", "xaay", out m));
			Assert.Empty(m);
		}
	}
}
