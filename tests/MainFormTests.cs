/*
 * Drives the main windows of both editors on real book files written by TestFiles. Each test opens
 * a window, waits until the book is loaded, then works the chapter list and content box, which it
 * finds by control name. Methods that the two window classes share by name but not by type are
 * called through dynamic. A subclass of the UMD编辑器 window exposes its protected export to the
 * tests.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main windows of both editors with a book loaded: "001" is UMD编辑器, "002" is UMDEditor.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Export ignores the loaded book and always writes the same two fixed chapters, so the
        /// expected file text is known in advance.
        /// </summary>
        private class UMDEditorMain001 : UMD编辑器.UMDEditorMain
        {
            public UMDEditorMain001(string file) : base(file) { }

            public void Export(string path)
            {
                ExportUmdChaptersToTxtFile(new[] { new umdlib.Chapter("一", "甲"), new umdlib.Chapter("二", "乙") }, path);
            }
        }

        private static Form Open(string editor, string path)
        {
            // The Windows Forms synchronization context lets work posted back to this thread run
            // while the loop below pumps messages with DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form form = editor == "001" ? (Form)new UMDEditorMain001(path) : new UMDEditor.UMDEditorMain(path);
            // The title names the book once it is read; UMDEditor reads it in the background.
            Stopwatch watch = Stopwatch.StartNew();
            // Waits at most 10 seconds. On timeout the form is still returned, so the test fails
            // at its first assertion rather than here.
            while (!form.Text.StartsWith(Path.GetFileNameWithoutExtension(path) + " - ") && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return form;
        }

        private static ListView List(Form form)
        {
            // Find also searches nested controls; indexing [0] throws when no control has that
            // name.
            return (ListView)form.Controls.Find("listViewChapters", true)[0];
        }

        private static RichTextBox Editor(Form form)
        {
            return (RichTextBox)form.Controls.Find("richTextBoxContent", true)[0];
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void OpenedBookShowsItsChaptersAndKeepsEditsPerChapter(string editor)
        {
            string path = TestFiles.Book(TestFiles.NewFolder(), "书", "一", "甲", "二", "乙", "三", "丙");
            dynamic form = Open(editor, path);
            Assert.Equal(new[] { "一", "二", "三" }, new[] { List(form).Items[0].Text, List(form).Items[1].Text, List(form).Items[2].Text });
            Assert.True(List(form).Items[0].Selected);
            Assert.Equal("甲", Editor(form).Text);

            // GoToChapter counts from 1: chapter 3 is the third list item, 丙.
            Assert.True(form.GoToChapter(3));
            Assert.Equal("丙", Editor(form).Text);
            Editor(form).Text = "丙改";
            // Modified is set by hand, as typing would set it; coming back to chapter 3 later must
            // show 丙改, not the text from the file.
            Editor(form).Modified = true;
            form.GoToChapter(1);
            Assert.Equal("甲", Editor(form).Text);
            form.GoToChapter(3);
            Assert.Equal("丙改", Editor(form).Text);
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void BatchEditedTitlesReachTheList(string editor)
        {
            dynamic form = Open(editor, TestFiles.Book(TestFiles.NewFolder(), "书", "一", "甲", "二", "乙"));
            form.SaveBatchEditChapterNames(new System.Collections.Generic.List<string> { "第一章", "第二章" }, true);
            Assert.Equal("第二章", List(form).Items[1].Text);
        }

        [Fact]
        public void BookWithoutChaptersOpensWithTheEditorDisabled()
        {
            // Passing no title and content pairs gives a book with no chapters; the window title
            // still changes once loading ends.
            Form form = Open("002", TestFiles.Book(TestFiles.NewFolder(), "空书"));
            Assert.StartsWith("空书 - ", form.Text);
            Assert.Empty(List(form).Items);
            Assert.False(Editor(form).Enabled);
        }

        [Fact]
        public void FilesDraggedOverTheChapterListOfUMD编辑器ChangeNothing()
        {
            Form form = Open("001", TestFiles.Book(TestFiles.NewFolder(), "书", "一", "甲", "二", "乙"));
            // Showing the form gives the list real item bounds and screen positions for the drop
            // point.
            form.Show();
            ListView list = List(form);
            Point point = list.PointToScreen(new Point(list.Items[1].Bounds.X + 2, list.Items[1].Bounds.Y + 2));
            DataObject files = new DataObject(DataFormats.FileDrop, new[] { TestFiles.Txt(TestFiles.NewFolder(), "新", "内容") });
            // The drop point lies 2 pixels inside item 1, in screen coordinates as drag events
            // carry them. All effects are allowed and the current one is Move.
            DragEventArgs args = new DragEventArgs(files, 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.Move);
            foreach (string raise in new[] { "OnDragOver", "OnDragDrop" })
            {
                // OnDragOver and OnDragDrop are protected members of Control, so reflection raises
                // them on the list in the order a real drag would.
                typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { args });
            }
            Assert.Equal(new[] { "一", "二" }, new[] { list.Items[0].Text, list.Items[1].Text });
            form.Hide();
        }

        [Fact]
        public void UMD编辑器RegistersUmdFilesWithQuotedPaths()
        {
            // Both the program path and the %1 placeholder must be in quotes, so a path with
            // spaces reaches the program as one argument.
            string expected = "\"" + Application.ExecutablePath + "\" \"%1\"";
            // Without the ProgID key the window registers .umd from scratch when it starts.
            Registry.ClassesRoot.DeleteSubKeyTree("UMD编辑器ByElvetia", false);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // A window opened without a file is enough to start registration; the loop then polls
            // the registry value for up to 10 seconds.
            new UMD编辑器.UMDEditorMain();
            Stopwatch watch = Stopwatch.StartNew();
            object command = null;
            while (!expected.Equals(command) && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
                command = Registry.GetValue(@"HKEY_CLASSES_ROOT\UMD编辑器ByElvetia\shell\open\command", "", null);
            }
            Assert.Equal(expected, command);
        }

        [Fact]
        public void ExportOfUMD编辑器EndsEveryChapterWithALineBreak()
        {
            UMDEditorMain001 form = (UMDEditorMain001)Open("001", TestFiles.Book(TestFiles.NewFolder(), "书", "一", "甲"));
            string path = Path.Combine(TestFiles.NewFolder(), "a.txt");
            form.Export(path);
            // Title and content each end with Environment.NewLine here, while the Utility export
            // test expects "\n".
            Assert.Equal("一" + Environment.NewLine + "甲" + Environment.NewLine + "二" + Environment.NewLine + "乙" + Environment.NewLine, File.ReadAllText(path));
        }

        [Fact]
        public void TxtToUmdOfUMD编辑器WritesTheBookBesideTheTxt()
        {
            UMDEditorMain001 form = (UMDEditorMain001)Open("001", TestFiles.Book(TestFiles.NewFolder(), "书", "一", "甲"));
            string folder = TestFiles.NewFolder();
            // TxtToUmd returns true and names both the book and its file after the txt file, 小说.
            Assert.True(form.TxtToUmd(TestFiles.Txt(folder, "小说", "第一行\n第二行")));
            umdlib.UMDFile book = TestFiles.Read(Path.Combine(folder, "小说.umd"));
            Assert.Equal("小说", book.Title);
            Assert.Equal("第一行\n第二行", book.Chapters[0].Content);
        }
    }
}
