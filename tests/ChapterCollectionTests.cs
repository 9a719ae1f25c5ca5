/*
 * Checks ChapterCollection reordering and merging on small books whose chapters carry
 * single-letter titles, each with the title plus 内容 as content, so merged text shows which
 * chapters went in.
 */
using System.Collections.Generic;
using umdlib;
using Xunit;

namespace Tests
{
    public class ChapterCollectionTests
    {
        private static ChapterCollection Book(params string[] titles)
        {
            ChapterCollection chapters = new ChapterCollection();
            foreach (string title in titles)
            {
                chapters.Add(new Chapter(title, title + "内容"));
            }
            return chapters;
        }

        /// <summary>
        /// Traced through Move: 0 to 2 removes A from ABCD and reinserts it at 2, giving BCAD; 3 to
        /// 1 gives ADBC; 1 to 4 leaves ACD, clamps 4 to 3 and appends B.
        /// </summary>
        [Theory]
        [InlineData(0, 2, "BCAD")]
        [InlineData(3, 1, "ADBC")]
        [InlineData(1, 4, "ACDB")]
        public void MovePutsTheChapterAtTheTargetIndex(int from, int to, string expected)
        {
            ChapterCollection chapters = Book("A", "B", "C", "D");
            chapters.Move(from, to);
            Assert.Equal(expected, string.Concat(chapters.ChapterTitles));
        }

        [Fact]
        public void MergeJoinsChaptersInBookOrderAtTheFirstPlace()
        {
            ChapterCollection chapters = Book("A", "B", "C", "D");
            // D is passed before B, but both the merged text and its position follow the book: B
            // at index 1 comes first.
            int index = chapters.Merge(new List<Chapter> { chapters[3], chapters[1] }, "合并");
            Assert.Equal(1, index);
            Assert.Equal(new List<string> { "A", "合并", "C" }, chapters.ChapterTitles);
            Assert.Equal("B内容\nD内容", chapters[1].Content);
        }

        [Fact]
        public void MergeOfFewerThanTwoChaptersOfTheBookChangesNothing()
        {
            ChapterCollection chapters = Book("A", "B");
            // X is a new object that is not in the book, so only A matches, and one match is below
            // two.
            Assert.Equal(-1, chapters.Merge(new List<Chapter> { chapters[0], new Chapter("X", "") }, "合并"));
            Assert.Equal(new List<string> { "A", "B" }, chapters.ChapterTitles);
        }
    }
}
