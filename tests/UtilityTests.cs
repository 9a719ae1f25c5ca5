/*
 * Checks Utility's export to text, the turning of dropped files into chapters, and text search in
 * a RichTextBox.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using umdlib;
using Xunit;

namespace Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ExportedChaptersEachEndWithALineBreak()
        {
            string path = Path.Combine(TestFiles.NewFolder(), "导出.txt");
            Utility.UmdChaptersToTxtFile(new List<Chapter> { new Chapter("一", "甲\n乙"), new Chapter("二", "丙") }, path);
            // Each title and each content is followed by \n, so the file ends with a line break.
            Assert.Equal("一\n甲\n乙\n二\n丙\n", File.ReadAllText(path));
        }

        [Fact]
        public void DroppedTxtFilesBecomeChaptersInNaturalOrder()
        {
            string folder = TestFiles.NewFolder();
            // The drop list mixes in a .umd book and a path with no file behind it, and an
            // upper-case extension is added below; only the three existing .txt files are kept.
            List<string> dropped = new List<string>
            {
                TestFiles.Txt(folder, "10", "十"),
                TestFiles.Book(folder, "3", "三", "3"),
                Path.Combine(folder, "4.txt"),
                TestFiles.Txt(folder, "2", "二"),
            };
            string upper = Path.Combine(folder, "1.TXT");
            File.WriteAllText(upper, "一");
            dropped.Add(upper);

            List<string> txtFiles = Utility.GetExistTxtFiles(dropped);
            // Natural order puts 2 before 10, where ordinal comparison of the strings would put
            // "10" first.
            txtFiles.Sort(new UMDEditor.StringLogicalComparer());
            List<Chapter> chapters = Utility.TxtFilesToUmdChapters(txtFiles);
            Assert.Equal(new[] { "1", "2", "10" }, chapters.ConvertAll(c => c.Title));
            Assert.Equal("十", chapters[2].Content);
        }

        [Fact]
        public void FindTextSelectsTheNextMatchAfterTheSelection()
        {
            using (RichTextBox box = new RichTextBox())
            {
                box.Text = "abc ABC abc abcd";
                Utility.FindText(box, "ABC", RichTextBoxFinds.MatchCase);
                Assert.Equal(4, box.SelectionStart);
                Assert.Equal(3, box.SelectionLength);
                // The search starts after the current selection, which ends at 7, so the
                // case-insensitive whole word at 4 is skipped and 8 is found.
                Utility.FindText(box, "abc", RichTextBoxFinds.WholeWord);
                Assert.Equal(8, box.SelectionStart);
            }
        }
    }
}
