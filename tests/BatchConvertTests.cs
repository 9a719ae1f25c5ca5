/*
 * Runs BatchConvert.Convert of both editors on temporary folders made by TestFiles and checks the
 * count left in DoWorkEventArgs.Result, the progress values reported and the books or text files
 * written. The helper creates one DoWorkEventArgs, subscribes to the progress event, maps the
 * direction flag to each editor's own ConvertFormat value and returns e.Result. Each theory runs
 * once per editor with the same expectations, so both implementations are held to one behaviour.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>
    /// BatchConvert.Convert of both editors: "001" is UMD编辑器, "002" is UMDEditor.
    /// </summary>
    public class BatchConvertTests
    {
        /// <summary>
        /// Collects the current value of every progress callback; xUnit creates a new instance for
        /// each test case, so the list starts empty in every run.
        /// </summary>
        private readonly List<long> _progress = new List<long>();

        private object Convert(string editor, string source, SearchOption option, bool txtToUmd, string save, Encoding encoding, bool combine, string name)
        {
            // Convert gives its count back through e.Result, which the helper reads after the call
            // returns.
            DoWorkEventArgs e = new DoWorkEventArgs(null);
            if (editor == "001")
            {
                UMD编辑器.BatchConvert batch = new UMD编辑器.BatchConvert();
                batch.OnBatchConvertProgress += (total, current) => this._progress.Add(current);
                batch.Convert(source, option, txtToUmd ? UMD编辑器.ConvertFormat.From_Txt_To_UMD : UMD编辑器.ConvertFormat.From_UMD_To_Txt, save, e, encoding, combine, name);
            }
            else
            {
                UMDEditor.BatchConvert batch = new UMDEditor.BatchConvert();
                batch.OnBatchConvertProgress += (total, current) => this._progress.Add(current);
                batch.Convert(source, option, txtToUmd ? UMDEditor.ConvertFormat.TXT2UMD : UMDEditor.ConvertFormat.UMD2TXT, save, e, encoding, combine, name);
            }
            return e.Result;
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void TxtFilesInSubfoldersBecomeBooksBesideThem(string editor)
        {
            string folder = TestFiles.NewFolder();
            TestFiles.Txt(folder, "甲", "第一行\n第二行");
            TestFiles.Txt(Path.Combine(folder, "子"), "乙", "内容");

            // AllDirectories finds the top file and the one in the subfolder, so 2 are converted
            // and progress reads 1 then 2; with an empty save folder each book lands beside its
            // text file, named after it, and the file name is also the book title and its single
            // chapter title.
            Assert.Equal(2, Convert(editor, folder, SearchOption.AllDirectories, true, "", Encoding.UTF8, false, ""));
            Assert.Equal(new List<long> { 1, 2 }, this._progress);
            umdlib.UMDFile book = TestFiles.Read(Path.Combine(folder, "甲.umd"));
            Assert.Equal("甲", book.Title);
            Assert.Equal("甲", book.Chapters[0].Title);
            Assert.Equal("第一行\n第二行", book.Chapters[0].Content);
            Assert.Equal("内容", TestFiles.Read(Path.Combine(folder, "子", "乙.umd")).Chapters[0].Content);
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void CombinedTxtFilesBecomeChaptersInNaturalOrder(string editor)
        {
            string folder = TestFiles.NewFolder();
            // The "新" subfolder is only a combined path, so the conversion itself has to create it
            // before writing there.
            string save = Path.Combine(TestFiles.NewFolder(), "新");
            // Files are made as 10, 2, 1; the chapters must come out as 1, 2, 10, numeric order
            // rather than the string order 1, 10, 2.
            foreach (string name in new[] { "10", "2", "1" })
            {
                TestFiles.Txt(folder, name, "第" + name + "章");
            }

            Assert.Equal(3, Convert(editor, folder, SearchOption.TopDirectoryOnly, true, save, Encoding.UTF8, true, "合集"));
            umdlib.UMDFile book = TestFiles.Read(Path.Combine(save, "合集.umd"));
            Assert.Equal("合集", book.Title);
            Assert.Equal(new List<string> { "1", "2", "10" }, book.Chapters.ChapterTitles);
            Assert.Equal("第10章", book.Chapters[2].Content);

            // A second merge keeps the first book and takes the next free name.
            File.Delete(Path.Combine(folder, "10.txt"));
            // With 10.txt gone two files remain, so the second book has 2 chapters while the first
            // keeps its 3.
            Convert(editor, folder, SearchOption.TopDirectoryOnly, true, save, Encoding.UTF8, true, "合集");
            Assert.Equal(3, TestFiles.Read(Path.Combine(save, "合集.umd")).Chapters.Count);
            Assert.Equal(2, TestFiles.Read(Path.Combine(save, "合集 (1).umd")).Chapters.Count);
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void CombinedFileWithoutASaveFolderGoesToTheSourceFolder(string editor)
        {
            string txtFolder = TestFiles.NewFolder();
            string umdFolder = TestFiles.NewFolder();
            TestFiles.Txt(txtFolder, "1", "一");
            TestFiles.Book(umdFolder, "b", "二", "2");

            // A null save folder for text to book and an empty one for book to text both put the
            // combined file in the source folder.
            Assert.Equal(1, Convert(editor, txtFolder, SearchOption.TopDirectoryOnly, true, null, Encoding.UTF8, true, "合集"));
            Assert.Equal("一", TestFiles.Read(Path.Combine(txtFolder, "合集.umd")).Chapters[0].Content);
            Assert.Equal(1, Convert(editor, umdFolder, SearchOption.TopDirectoryOnly, false, "", Encoding.UTF8, true, "全"));
            // Each chapter is written as its title line and then its content, each followed by
            // "\n".
            Assert.Equal("二\n2\n", File.ReadAllText(Path.Combine(umdFolder, "全.txt")));
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void BooksBecomeTextFilesWithoutOverwritingOldOnes(string editor)
        {
            string folder = TestFiles.NewFolder();
            string save = TestFiles.NewFolder();
            TestFiles.Book(folder, "书", "第一章", "一\n二", "第二章", "三");
            // A text file with the book's name already sits in the save folder; the conversion
            // must leave its "旧" content alone.
            File.WriteAllText(Path.Combine(save, "书.txt"), "旧");

            Assert.Equal(1, Convert(editor, folder, SearchOption.TopDirectoryOnly, false, save, Encoding.Unicode, false, ""));
            Assert.Equal("旧", File.ReadAllText(Path.Combine(save, "书.txt")));
            // The new file is written in Encoding.Unicode as requested; content "一\n二" keeps its
            // inner newline between the title lines.
            Assert.Equal("第一章\n一\n二\n第二章\n三\n", File.ReadAllText(Path.Combine(save, "书 (1).txt"), Encoding.Unicode));
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void CombinedBooksBecomeOneTextFileAndBadFilesAreNotCounted(string editor)
        {
            string folder = TestFiles.NewFolder();
            string save = Path.Combine(TestFiles.NewFolder(), "新");
            TestFiles.Book(folder, "b2", "二", "2");
            TestFiles.Book(folder, "b10", "十", "10");
            // b3.umd holds plain text, so it cannot be read as a book.
            File.WriteAllText(Path.Combine(folder, "b3.umd"), "not a book");

            Assert.Equal(2, Convert(editor, folder, SearchOption.TopDirectoryOnly, false, save, Encoding.UTF8, true, "全"));
            // Progress reaches 3 because the unreadable file is still visited, while Result counts
            // only the 2 books converted; b2 comes before b10 in the text by numeric order.
            Assert.Equal(new List<long> { 1, 2, 3 }, this._progress);
            Assert.Equal("二\n2\n十\n10\n", File.ReadAllText(Path.Combine(save, "全.txt")));
        }
    }
}
