/*
 * Edits UMD e-books in memory, with a chapter list on the left and an editor on the right.
 * `_umdFile` holds the book. Each list item's Tag is its Chapter, and `_currentChapter` is the
 * chapter shown in the editor. Typed text stays in the RichTextBox until EnsureCurrentChapterSaved
 * copies it into `_currentChapter`, so every path that switches chapter, reorders, exports or
 * saves calls it first. Reading, saving and replace-all run on BackgroundWorkers. IsSaving blocks
 * overlapping work, and each save carries a continuation delegate that runs on completion (show a
 * message, start a new file, open, exit, or load a dropped file). The form also applies skins,
 * imports and exports txt, reorders chapters by drag and drop, and registers the .umd file
 * association when run as administrator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using umdlib;

namespace UMDEditor
{
    public partial class UMDEditorMain : Form
    {
        #region 初始化成员变量方法
        /// <summary>
        /// Name of the HKEY_CLASSES_ROOT key that LinkWithExtension creates and that the ".umd"
        /// key's default value points to; KEYVALUE is written as that key's default value.
        /// </summary>
        private const string KEYNAME = "UMD编辑器ByLinfeng";
        private const string KEYVALUE = "UMD编辑器 by linfeng";
        /// <summary>
        /// Shown in the title bar, and offered as the export file name, whenever the book has no
        /// file name yet.
        /// </summary>
        private const string DEFAULT_FILE_NAME = "无标题";
        /// <summary>
        /// One SaveFileDialog serves both txt and umd export, so these two filters are swapped into
        /// it before each use.
        /// </summary>
        private const string _txtFileFilter = "txt文件 (*.txt)|*.txt";
        private const string _umdFileFilter = "UMD文件 (*.umd)|*.umd";
        /// <summary>
        /// Full path of the .umd being edited. Empty means the book has never been saved, which
        /// makes SaveFile ask for a path first.
        /// </summary>
        private string _path = string.Empty;
        /// <summary>
        /// File name without extension, used in the title bar and in the save prompts. Set together
        /// with _path and cleared by NewFileProcess.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// The in-memory book. ReadFile fills this same instance, and NewFileProcess replaces it
        /// with a fresh one.
        /// </summary>
        private UMDFile _umdFile = new UMDFile();
        /// <summary>
        /// Chapter whose text is in the editor, or null when none is shown.
        /// EnsureCurrentChapterSaved writes pending editor text into this object, so it must be
        /// updated whenever another chapter is loaded.
        /// </summary>
        private Chapter _currentChapter;
        private string InitFormTitle = "UMD编辑器V" + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        /// <summary>
        /// Directory of the running executable; skin files are looked up in its Skins subfolder.
        /// </summary>
        private string _currentFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Book-level unsaved flag. The unsaved-changes check also looks at
        /// richTextBoxContent.Modified, which covers typed text that has not yet been flushed into
        /// a chapter.
        /// </summary>
        private bool IsModified = false;
        /// <summary>
        /// True from the moment SaveFile starts a worker until SaveComplete runs. Commands that
        /// would read or replace the book check it first.
        /// </summary>
        private bool IsSaving = false;
        /// <summary>
        /// The single batch-conversion window. It is reused while open and recreated once disposed.
        /// </summary>
        private BatchConvertForm batchForm;
        /// <summary>
        /// Live count of the book's chapters, used for the next/previous chapter bounds in the
        /// editor's context menu.
        /// </summary>
        public int ChapterCount 
        {
            get { return _umdFile.Chapters.Count; }
        }

        //委托使用
        private delegate void SaveCompleteProcessDelegate();


        /// <summary>
        /// A form started without a file opens as an empty untitled book with the editor disabled,
        /// because there is no chapter to edit. The association check runs only with administrator
        /// rights, since it writes under HKEY_CLASSES_ROOT.
        /// </summary>
        public UMDEditorMain()
        {
            try
            {
                InitializeComponent();
                InitSkin();
                richTextBoxContent.Enabled = false;
                this.Text = DEFAULT_FILE_NAME + " - " + InitFormTitle;
                if (Utility.IsAdministrator())
                {
                    BeginCheckIsRegistered();
                }
            }
            catch (Exception err)
            {
                // Constructor failures are shown rather than thrown, so the form can still be
                // created.
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Takes a path to open at start-up. An empty or null path leaves an empty book. FileInfo
        /// turns a relative path into the full path stored in _path, and ReadFile then loads it in
        /// the background.
        /// </summary>
        public UMDEditorMain(string file)
        {
            try
            {
                InitializeComponent();
                InitSkin();
                if (!string.IsNullOrEmpty(file))
                {
                    FileInfo fi = new FileInfo(file);
                    _path = fi.FullName;
                    _fileName = Path.GetFileNameWithoutExtension(_path);
                    ReadFile();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void UMDEditorMain_Load(object sender, EventArgs e)
        {
            //打开启动拖拽编辑器区域功能
            this.richTextBoxContent.AllowDrop = true;
            // Files dropped onto the editor go to the same handlers as drops onto the form, so
            // dropping a .umd or .txt there opens or converts it instead of pasting it.
            this.richTextBoxContent.DragEnter += new DragEventHandler(UMDEditorMain_DragEnter);
            this.richTextBoxContent.DragDrop += new DragEventHandler(UMDEditorMain_DragDrop);
            //加载自定义字体设置
            InitEditorFont();
        }

        /// <summary>
        /// Applies the skin saved in Config.LastUsedSkin. Any name other than empty or
        /// "SystemDefault" loads &lt;exe folder&gt;\Skins\&lt;name&gt;.ssk, for example "MacOS"
        /// gives Skins\MacOS.ssk. Otherwise the engine is switched off and the stored value is
        /// normalised to "SystemDefault". Also called again after the batch window closes on 64-bit
        /// systems.
        /// </summary>
        private void InitSkin()
        {
            string lastSkin = Config.LastUsedSkin;
            if (lastSkin.Length > 0 && lastSkin != "SystemDefault")
            {
                if (!skinEngine1.Active)
                {
                    skinEngine1.Active = true;
                }
                this.skinEngine1.SkinFile = _currentFolder + @"\Skins\" + lastSkin + ".ssk";
                CheckUsedSkinMenuItem(lastSkin);
            }
            else
            {
                skinEngine1.Active = false;
                Config.LastUsedSkin = "SystemDefault";
                CheckUsedSkinMenuItem("SystemDefault");
            }
        }

        /// <summary>
        /// Restores the editor font from the separate properties kept in Config, and the color from
        /// an ARGB integer stored as a string. For example, "-16777216" becomes opaque black
        /// through Color.FromArgb. With an empty family name or color, the designer defaults stay.
        /// </summary>
        private void InitEditorFont()
        {
            if (!string.IsNullOrEmpty(Config.Font.FamilyName))
            {
                richTextBoxContent.Font = new Font(Config.Font.FamilyName, Config.Font.EmSize, Config.Font.Style, Config.Font.GraphicsUnit, Config.Font.GdiCharSet, Config.Font.GdiVerticalFont);
            }
            if (!string.IsNullOrEmpty(Config.FontColor))
            {
                richTextBoxContent.ForeColor = Color.FromArgb(Convert.ToInt32(Config.FontColor));
            }
            richTextBoxContent.Modified = false; //禁止弹出保存框，强制为没有修改
        }

        /// <summary>
        /// Maps stored skin names to menu items. It only sets Checked and never clears other items,
        /// which is enough at start-up when none is checked. An unknown name checks nothing.
        /// </summary>
        private void CheckUsedSkinMenuItem(string skinName)
        {
            switch (skinName)
            {
                case "MacOS":
                    this.MenuItem_Skin_MacOS.Checked = true;
                    break;
                case "OneCyan":
                    this.MenuItem_Skin_OCyan.Checked = true;
                    break;
                case "PageColor1":
                    this.MenuItem_Skin_Page1.Checked = true;
                    break;
                case "vistaGreen":
                    this.MenuItem_Skin_VistaG.Checked = true;
                    break;
                case "WaveColor1":
                    this.MenuItem_Skin_Wave1.Checked = true;
                    break;
                case "SystemDefault":
                    this.MenuItem_Skin_SystemDefault.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// 读取umd文件
        /// </summary>
        private void ReadFile()
        {
            try
            {
                // The list and editor are cleared before the worker starts. The editor is enabled
                // here, and ReadComplete disables it again if the book turns out to have no
                // chapters.
                this.listViewChapters.Clear();
                this.richTextBoxContent.Clear();
                this.richTextBoxContent.Enabled = true;
                // The worker is created on the UI thread, so ReadComplete runs back on the UI
                // thread and may touch controls, while BeginRead runs on a pool thread.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(BeginRead);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ReadComplete);
                bw.RunWorkerAsync();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Runs off the UI thread and touches no controls. An exception thrown by Read reaches
        /// ReadComplete as e.Error.
        /// </summary>
        private void BeginRead(object sender, DoWorkEventArgs e)
        {
            this._umdFile.Read(_path);
        }
        /// <summary>
        /// Builds the chapter list from the loaded book and shows the first chapter. On error it
        /// shows the message and leaves the list empty.
        /// </summary>
        private void ReadComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            // Each item's Tag holds its Chapter. Every handler that maps a list item back to the
            // book relies on this.
            foreach (Chapter c in _umdFile.Chapters)
            {
                ListViewItem item = new ListViewItem(c.Title);
                item.Tag = c;
                this.listViewChapters.Items.Add(item);
            }
            if (this.listViewChapters.Items.Count == 0)
            {
                // A book without chapters leaves the editor disabled until a chapter is added.
                this._currentChapter = null;
                this.richTextBoxContent.Enabled = false;
            }
            else
            {
                // Selecting item 0 raises SelectedIndexChanged, which may already load this
                // chapter. The two assignments after it set the chapter and text directly, so the
                // editor shows chapter 1 either way.
                this.listViewChapters.Items[0].Selected = true;
                this._currentChapter = listViewChapters.Items[0].Tag as Chapter;
                this.richTextBoxContent.Text = this._currentChapter.Content;
            }
            this.Text = _fileName + " - " + InitFormTitle;
            // A freshly read book starts clean, so closing it right away gives no save prompt.
            this.IsModified = false;
            // A full collection is forced here, after the previous book's strings are no longer
            // referenced.
            GC.Collect();
        }

        #endregion

        #region 查找和替换功能方法
        /// <summary>
        /// Opens the find-and-replace window without blocking and gives it this form. The public
        /// methods below are the entry points such a window can call.
        /// </summary>
        private void MenuItem_Search_Click(object sender, EventArgs e)
        {
            try
            {
                FindAndReplaceForm frm = new FindAndReplaceForm(this);
                frm.Show();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// 定位到richTextBoxContent中处第一个匹配的文本
        /// </summary>
        public void FindRichTextBoxString(string findText, RichTextBoxFinds options)
        {
            // Searches only the text in the editor, that is, the current chapter.
            Utility.FindText(richTextBoxContent, findText, options);
        }

        /// <summary>
        /// 替换设定范围的文本
        /// </summary>
        public void ReplaceRichTextBoxString(string findText, string replaceText)
        {
            // Replace-one works in two steps. If the current selection already equals the search
            // text (ignoring case), it is replaced. Then the next match is found and selected. So
            // the first call on fresh text only selects a match, and each later call replaces it
            // and moves on.
            if (richTextBoxContent.SelectedText.Equals(findText, StringComparison.CurrentCultureIgnoreCase))
            {
                richTextBoxContent.SelectedText = replaceText;
            }
            Utility.FindText(richTextBoxContent, findText, RichTextBoxFinds.None);
        }

        /// <summary>
        /// Replaces across every chapter of the book in the background, reporting the number of
        /// replacements when done.
        /// </summary>
        public void ReplaceAllForUmdChapters(string findText, string replaceText, bool isRegexMode)
        {
            // Typed text not yet flushed is written into the current chapter first, so the
            // background replace sees it. The editor is read-only until the replace completes.
            EnsureCurrentChapterSaved();
            // The editor is read-only while the worker rewrites chapters, because
            // ReplaceAllComplete reloads its text from the chapter and would drop anything typed
            // meanwhile.
            this.richTextBoxContent.ReadOnly = true;
            // Worker arguments by position: [0] search text, [1] replacement, [2] whether the
            // search text is a regular expression.
            List<object> args = new List<object>() { findText, replaceText, isRegexMode };
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(BeginReplaceAll);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ReplaceAllComplete);
            bw.RunWorkerAsync(args);
        }

        /// <summary>
        /// Runs on a worker thread over every chapter and returns the total number of replacements
        /// in e.Result.
        /// </summary>
        private void BeginReplaceAll(object sender, DoWorkEventArgs e)
        {
            List<object> args = e.Argument as List<object>;
            string findText = args[0].ToString();
            string replaceText = args[1].ToString();
            StringBuilder sb = new StringBuilder();
            int count = 0;
            //替换所有书本章节中符合条件的文本
            foreach (Chapter c in _umdFile.Chapters)
            {
                if (Convert.ToBoolean(args[2]))
                {
                    // Regex mode is case-insensitive. Matches are counted first and then replaced,
                    // so the count equals the number of replacements. The replacement text may use
                    // Regex substitutions such as $1.
                    MatchCollection mc = Regex.Matches(c.Content, findText, RegexOptions.IgnoreCase);
                    count += mc.Count;
                    c.Content = Regex.Replace(c.Content, findText, replaceText, RegexOptions.IgnoreCase);
                }
                else
                {
                    // Plain mode rebuilds the text by hand with a culture-aware, case-insensitive
                    // IndexOf. For content "aXbXc", search "x" and replacement "-": a match at 1
                    // appends "a-" (start 2), a match at 3 appends "b-" (start 4), then no match
                    // appends "c". The result is "a-b-c" with count 2.
                    int index = 0;
                    int start = 0;
                    while (index > -1)
                    {
                        index = c.Content.IndexOf(findText, index, StringComparison.CurrentCultureIgnoreCase);
                        if (index > -1)
                        {
                            count++;
                            sb.Append(c.Content.Substring(start, index - start)).Append(replaceText);
                            index += findText.Length;
                            start = index;
                        }
                        else
                        {
                            // After the last match, the tail from start is appended. When nothing
                            // matched, start stays 0 and nothing is appended, so the chapter keeps
                            // its text.
                            if (start > 0)
                            {
                                sb.Append(c.Content.Substring(start));
                            }
                        }
                    }
                    // The builder is shared by all chapters. It is written back only when it holds
                    // text, then emptied for the next chapter.
                    if (sb.Length > 0)
                    {
                        c.Content = sb.ToString();
                        sb.Length = 0;
                        // A collection is forced after each rewritten chapter, since old chapter
                        // strings can be large.
                        GC.Collect();
                    }
                }
            }
            e.Result = count;
        }

        /// <summary>
        /// Runs on the UI thread. The editor is unlocked and reloaded before the error check,
        /// because chapters processed before a failure have already been changed.
        /// </summary>
        private void ReplaceAllComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            this.richTextBoxContent.ReadOnly = false;
            if (_currentChapter != null)
            {
                this.richTextBoxContent.Text = _currentChapter.Content;
            }
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            // Only a non-zero count marks the book as changed.
            int count = Convert.ToInt32(e.Result);
            if (count > 0)
            {
                IsModified = true;
                MessageBox.Show("已对整个UMD文件执行了" + count + "次替换！");
            }
            else
            {
                MessageBox.Show("未找到指定的文本！");
            }
        }
        #endregion

        #region 查找和定位章节功能方法

        /// <summary>
        /// Opens the chapter finder without blocking and gives it this form, whose GoToChapter and
        /// FindChapter methods such a window can call.
        /// </summary>
        private void MenuItemFindChapter_Click(object sender, EventArgs e)
        {
            try
            {
                FindChapterForm frm = new FindChapterForm(this);
                frm.Show();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Takes a 1-based chapter number: 1 is the first chapter, so index 3 selects Items[2].
        /// Pending text is flushed first, which is why the selection is then cleared without a
        /// second flush. Returns false, after a message, when the number exceeds the chapter count.
        /// </summary>
        public bool GoToChapter(int index)
        {
            EnsureCurrentChapterSaved();
            if (this._umdFile.Chapters.Count >= index)
            {
                SetAllChaptersNotSelected(false);
                this.listViewChapters.Items[index - 1].Selected = true;
                Chapter chapter = this.listViewChapters.Items[index - 1].Tag as Chapter;
                // Setting Selected raises SelectedIndexChanged, which may already load this
                // chapter. Assigning the text and _currentChapter here keeps the outcome the same
                // either way.
                this.richTextBoxContent.Text = chapter.Content;
                this._currentChapter = chapter;
                return true;
            }
            else
            {
                MessageBox.Show("未找到指定的章节！");
                return false;
            }
        }

        /// <summary>
        /// Finds the next chapter whose title contains the text, ignoring case. The search starts
        /// after the selected chapter and offers to wrap to the top. For 10 chapters with index 4
        /// selected, it scans 5..9, then, if the user agrees, 0..9. With the last chapter selected
        /// it asks first and scans from 0. With nothing selected it scans from 0 once.
        /// </summary>
        public void FindChapter(string findText)
        {
            EnsureCurrentChapterSaved();
            int beginIndex = this.listViewChapters.SelectedItems.Count > 0 ? this.listViewChapters.SelectedItems[0].Index : 0;
            if (beginIndex == this.listViewChapters.Items.Count - 1)
            {
                DialogResult dr = MessageBox.Show("到达最后章节位置。\n正在重新从起始位置开始搜索。", "UMD编辑器提示您", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    beginIndex = 0;
                }
                else
                {
                    return;
                }
            }
            else if (this.listViewChapters.SelectedItems.Count > 0)
            {
                beginIndex++;
            }

            for (int i = beginIndex; i < this.listViewChapters.Items.Count; i++)
            {
                int index = this.listViewChapters.Items[i].Text.IndexOf(findText, StringComparison.CurrentCultureIgnoreCase);
                if (index > -1)
                {
                    SetAllChaptersNotSelected(false);
                    this.listViewChapters.Items[i].Selected = true;
                    Chapter chapter = this.listViewChapters.Items[i].Tag as Chapter;
                    this.richTextBoxContent.Text = chapter.Content;
                    this._currentChapter = chapter;
                    return;
                }
            }

            // The second pass only runs if the first did not start at 0. It scans the whole list,
            // so chapters after the start point are searched again.
            if (beginIndex != 0)
            {
                DialogResult dr = MessageBox.Show("到达最后章节位置。\n正在重新从起始位置开始搜索。", "UMD编辑器提示您", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    for (int i = 0; i < this.listViewChapters.Items.Count; i++)
                    {
                        int index = this.listViewChapters.Items[i].Text.IndexOf(findText, StringComparison.CurrentCultureIgnoreCase);
                        if (index > -1)
                        {
                            SetAllChaptersNotSelected(false);
                            this.listViewChapters.Items[i].Selected = true;
                            Chapter chapter = this.listViewChapters.Items[i].Tag as Chapter;
                            this.richTextBoxContent.Text = chapter.Content;
                            this._currentChapter = chapter;
                            return;
                        }
                    }
                }
                else
                {
                    return;
                }
            }

            MessageBox.Show("未找到指定的章节！");
        }


        #endregion

        #region 章节操作相关方法

        /// <summary>
        /// The event also fires when items are deselected, so it acts only while something is
        /// selected. The editor text is flushed before switching. The chapter is reloaded only when
        /// it differs from the current one, so re-selecting the same chapter keeps the editor as it
        /// is. With several items selected, the first in list order is shown.
        /// </summary>
        private void listViewChapters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listViewChapters.SelectedIndices.Count > 0)
            {
                EnsureCurrentChapterSaved();
                Chapter chapter = (Chapter)this.listViewChapters.SelectedItems[0].Tag;
                if (chapter != this._currentChapter)
                {
                    SetChapterContent(chapter.Content);
                    this._currentChapter = chapter;
                }
            }
        }

        /// <summary>
        /// Editor text is set through Utility.SetRichTextBoxContent; the chapter switch uses this
        /// rather than assigning Text directly.
        /// </summary>
        private void SetChapterContent(string content)
        {
            Utility.SetRichTextBoxContent(this.richTextBoxContent, content);
        }

        /// <summary>
        /// Enables items from the selection. Rename, insert and insert-from-txt need exactly one
        /// selected chapter; delete and export need at least one. Move up and down are hidden at
        /// the top and bottom of the list, and merge appears only for two or more chapters.
        /// </summary>
        private void contextMenuChapters_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.MenuItemChapterEdit.Enabled = this.listViewChapters.SelectedIndices.Count == 1;
            this.MenuItemChapterDelete.Enabled = this.listViewChapters.SelectedIndices.Count > 0; ;
            this.MenuItemChapterInsert.Enabled = this.MenuItemChapterEdit.Enabled && this.listViewChapters.SelectedIndices.Count == 1;
            this.MenuItemMoveNext.Visible = this.listViewChapters.SelectedIndices.Count == 1 && this.listViewChapters.SelectedIndices[0] != this.listViewChapters.Items.Count - 1;
            this.MenuItemMovePrevious.Visible = this.listViewChapters.SelectedIndices.Count == 1 && this.listViewChapters.SelectedIndices[0] != 0;
            this.MenuItemExportToTXT.Enabled = this.MenuItemExportToUMD.Enabled = this.listViewChapters.SelectedIndices.Count > 0;
            this.MenuItemChooseTxtInsert.Enabled = this.MenuItemChapterInsert.Enabled;
            this.MenuItemChapterMerge.Visible = this.listViewChapters.SelectedIndices.Count > 1;
        }

        /// <summary>
        /// Inserts an empty "新章节" chapter at the selected index, so it lands before the selected
        /// chapter. For selection at index 2, the new chapter becomes index 2 and is selected.
        /// </summary>
        private void MenuItemChapterInsert_Click(object sender, EventArgs e)
        {
            if (this.listViewChapters.SelectedIndices.Count > 0)
            {
                Chapter c = new Chapter("新章节", string.Empty);
                ListViewItem item = new ListViewItem(c.Title);
                item.Tag = c;
                int index = this.listViewChapters.SelectedIndices[0];
                this._umdFile.Chapters.Insert(index, c);
                // The list is rebuilt from the book so positions match again. Passing true flushes
                // the editor into the old current chapter before the selection changes.
                ReBindListViewChapters(true);
                SelectChapter(index);
                this.IsModified = true;
            }
        }

        /// <summary>
        /// Starts in-place renaming of the first selected item; the new name is checked and stored
        /// in listViewChapters_AfterLabelEdit.
        /// </summary>
        private void MenuItemChapterEdit_Click(object sender, EventArgs e)
        {
            if (this.listViewChapters.SelectedIndices.Count > 0)
            {
                this.listViewChapters.SelectedItems[0].BeginEdit();
            }
        }

        /// <summary>
        /// A null Label means the edit ended without a new name, so nothing changes. A non-empty
        /// label is copied into the Chapter. An empty one is refused, and CancelEdit restores the
        /// old title.
        /// </summary>
        private void listViewChapters_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label == null)
            {
                return;
            }
            if (e.Label.Length > 0)
            {
                Chapter c = (Chapter)this.listViewChapters.Items[e.Item].Tag;
                c.Title = e.Label;
                this.IsModified = true;
            }
            else
            {
                MessageBox.Show("章节名不允许为空！");
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Swaps the selected chapter with the one after it, then reselects it at its new position:
        /// index 2 trades places with 3, and 3 is selected. The menu item is hidden for the last
        /// chapter, so index + 1 is always in range when it is clicked.
        /// </summary>
        private void MenuItemMoveNext_Click(object sender, EventArgs e)
        {
            if (this.listViewChapters.SelectedIndices.Count > 0)
            {
                int index = this.listViewChapters.SelectedIndices[0];
                Chapter temp = this._umdFile.Chapters[index];
                this._umdFile.Chapters[index] = this._umdFile.Chapters[index + 1];
                this._umdFile.Chapters[index + 1] = temp;
                ReBindListViewChapters(true);
                SelectChapter(index + 1);
                this.IsModified = true;
            }
        }

        /// <summary>
        /// Mirror of move-down: swaps with the chapter before, so index 2 becomes 1. The menu item
        /// is hidden for the first chapter.
        /// </summary>
        private void MenuItemMovePrevious_Click(object sender, EventArgs e)
        {
            if (this.listViewChapters.SelectedIndices.Count > 0)
            {
                int index = this.listViewChapters.SelectedIndices[0];
                Chapter temp = this._umdFile.Chapters[index];
                this._umdFile.Chapters[index] = this._umdFile.Chapters[index - 1];
                this._umdFile.Chapters[index - 1] = temp;
                ReBindListViewChapters(true);
                SelectChapter(index - 1);
                this.IsModified = true;
            }
        }

        /// <summary>
        /// After confirmation, removes every selected item from the list and its Chapter from the
        /// book. List updates are batched between BeginUpdate and EndUpdate.
        /// </summary>
        private void MenuItemChapterDelete_Click(object sender, EventArgs e)
        {
            if (this.listViewChapters.SelectedIndices.Count > 0 && MessageBox.Show("你确认要删除选择的章节及其内容吗？", "删除章节", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.listViewChapters.BeginUpdate();
                foreach (ListViewItem item in listViewChapters.SelectedItems)
                {
                    Chapter c = (Chapter)item.Tag;
                    this.listViewChapters.Items.Remove(item);
                    this._umdFile.Chapters.Remove(c);
                }
                this.listViewChapters.EndUpdate();
                this.IsModified = true;
                // The editor is emptied and _currentChapter cleared, so no chapter is shown until
                // one is selected. The editor is disabled only when the book has no chapters left.
                this.richTextBoxContent.Text = string.Empty;
                this._currentChapter = null;
                if (listViewChapters.Items.Count == 0)
                {
                    richTextBoxContent.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Appends an empty "新章节" chapter to both the list and the book, and enables the editor. It
        /// then clears the selection, which flushes pending text, and selects the new last item,
        /// which loads the empty chapter.
        /// </summary>
        private void MenuItemChapterAppend_Click(object sender, EventArgs e)
        {
            Chapter c = new Chapter("新章节", string.Empty);
            ListViewItem item = new ListViewItem(c.Title);
            item.Tag = c;
            this.listViewChapters.Items.Add(item);
            this._umdFile.Chapters.Add(c);
            this.IsModified = true;
            this.richTextBoxContent.Enabled = true;
            SetAllChaptersNotSelected();
            SelectChapter(this.listViewChapters.Items.Count - 1);
        }

        /// <summary>
        /// Turns one chosen txt file into a single chapter through Utility and inserts it before
        /// the selected chapter, the same way an empty chapter is inserted. Read errors are shown
        /// as a message.
        /// </summary>
        private void MenuItemChooseTxtInsert_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewChapters.SelectedIndices.Count > 0)
                {
                    if (this.openFileDialogTxt.ShowDialog() == DialogResult.OK)
                    {
                        Chapter c = Utility.TxtToSingleUmdChapter(openFileDialogTxt.FileName);
                        int index = this.listViewChapters.SelectedIndices[0];
                        this._umdFile.Chapters.Insert(index, c);
                        ReBindListViewChapters(true);
                        SelectChapter(index);
                        this.IsModified = true;
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Turns one chosen txt file into a chapter and appends it. The list and the book are each
        /// extended here, then the new chapter is selected as with a plain append.
        /// </summary>
        private void MenuItemChooseTxtAppend_Click(object sender, EventArgs e)
        {
            try
            {

                if (this.openFileDialogTxt.ShowDialog() == DialogResult.OK)
                {
                    Chapter c = Utility.TxtToSingleUmdChapter(openFileDialogTxt.FileName);
                    ListViewItem item = new ListViewItem(c.Title);
                    item.Tag = c;
                    this.listViewChapters.Items.Add(item);
                    this._umdFile.Chapters.Add(c);
                    this.IsModified = true;
                    this.richTextBoxContent.Enabled = true;
                    SetAllChaptersNotSelected();
                    SelectChapter(this.listViewChapters.Items.Count - 1);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Writes the selected chapters to one txt file. GetSelectedChapters flushes the editor
        /// first, so unsaved typing is included.
        /// </summary>
        private void MenuItemExportToTXT_Click(object sender, EventArgs e)
        {
            try
            {
                //将选择的章节导出到txt文件
                List<Chapter> selectedChapters = GetSelectedChapters();
                this.saveFileDialogExport.Filter = _txtFileFilter;
                this.saveFileDialogExport.FileName = string.IsNullOrEmpty(this._fileName) ? DEFAULT_FILE_NAME : this._fileName;
                if (saveFileDialogExport.ShowDialog() == DialogResult.OK)
                {
                    string txtFilePath = this.saveFileDialogExport.FileName;
                    // The extension is forced to .txt, case-insensitively: "book.TXT" is kept,
                    // while "book.text" becomes "book.txt".
                    if (Path.GetExtension(this.saveFileDialogExport.FileName).ToLower() != ".txt")
                    {
                        txtFilePath = Path.ChangeExtension(this.saveFileDialogExport.FileName, ".txt");
                    }

                    Utility.UmdChaptersToTxtFile(selectedChapters, txtFilePath);
                    MessageBox.Show("温馨提示：成功导出所选章节为txt文本文件！");
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Writes the selected chapters to a new .umd file. The shared export dialog is switched to
        /// the UMD filter, and its name is left blank.
        /// </summary>
        private void MenuItemExportToUMD_Click(object sender, EventArgs e)
        {
            try
            {
                //将选择的章节导出到umd文件
                List<Chapter> selectedChapters = GetSelectedChapters();
                this.saveFileDialogExport.Filter = _umdFileFilter;
                this.saveFileDialogExport.FileName = string.Empty;
                if (saveFileDialogExport.ShowDialog() == DialogResult.OK)
                {
                    string umdFilePath = this.saveFileDialogExport.FileName;
                    if (Path.GetExtension(this.saveFileDialogExport.FileName).ToLower() != ".umd")
                    {
                        umdFilePath = Path.ChangeExtension(this.saveFileDialogExport.FileName, ".umd");
                    }

                    ExportChaptersToUmdFile(selectedChapters, umdFilePath);
                    MessageBox.Show("温馨提示：成功导出所选章节为umd文件！");
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 将所选章节导出为umd格式文件
        /// </summary>
        protected void ExportChaptersToUmdFile(IList<Chapter> chapters, string exportPath)
        {
            // The exported book takes this book's title, or the first selected chapter's title
            // when the book has none. The menu item is enabled only with a selection, so
            // chapters[0] exists.
            Utility.UmdChaptersToUmdFile(chapters, string.IsNullOrEmpty(this._umdFile.Title) ? chapters[0].Title : this._umdFile.Title, exportPath);
        }

        /// <summary>
        /// 将txt文件生成umd格式的文件
        /// </summary>
        /// <param name="txtFilePath">txt文件的物理路径</param>
        protected bool TxtToUmd(string txtFilePath)
        {
            // The generated .umd is written into the same folder as the txt file. The result is
            // whatever Utility.TxtToUmd reports.
            string savePath = Path.GetDirectoryName(txtFilePath);
            return Utility.TxtToUmd(txtFilePath, savePath);
        }

        /// <summary>
        /// Merges two or more selected chapters into one under a title the user types. The first
        /// selected item's title is offered as the default.
        /// </summary>
        private void MenuItemChapterMerge_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewChapters.SelectedIndices.Count > 1)
                {
                    string newChapterTitle = InputBox.Show("请输入合并后的章节名：", "合并章节", this.listViewChapters.SelectedItems[0].Text);
                    // An empty answer from InputBox stops the merge.
                    if (newChapterTitle != string.Empty)
                    {
                        // Merge returns the position of the merged chapter, or -1 when nothing was
                        // merged. GetSelectedChapters flushed the editor before the merge, so the
                        // rebuild passes false to avoid writing editor text into a chapter that
                        // may no longer be in the book.
                        int index = this._umdFile.Chapters.Merge(GetSelectedChapters(), newChapterTitle);
                        if (index != -1)
                        {
                            ReBindListViewChapters(false);
                            SelectChapter(index);
                            IsModified = true;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Copies the selection into a List&lt;ListViewItem&gt;, which is the payload type the
        /// list's drag handlers look for.
        /// </summary>
        private List<ListViewItem> GetSelectedChapterItems()
        {
            List<ListViewItem> selectedChapters = new List<ListViewItem>();
            foreach (ListViewItem item in listViewChapters.SelectedItems)
            {
                selectedChapters.Add(item);
            }
            return selectedChapters;
        }

        /// <summary>
        /// Flushes the editor before collecting, so exports and merges see the latest text.
        /// Chapters come back in list order.
        /// </summary>
        private List<Chapter> GetSelectedChapters()
        {
            EnsureCurrentChapterSaved();
            List<Chapter> selectedChapters = new List<Chapter>();
            foreach (ListViewItem item in listViewChapters.SelectedItems)
            {
                selectedChapters.Add(item.Tag as Chapter);
            }
            return selectedChapters;
        }

        /// <summary>
        /// Clears the list selection, flushing the editor first unless the caller has just done so.
        /// </summary>
        private void SetAllChaptersNotSelected(bool ensureCurrentChapterSaved = true)
        {
            if (ensureCurrentChapterSaved)
            {
                EnsureCurrentChapterSaved();
            }
            foreach (ListViewItem item in listViewChapters.SelectedItems)
            {
                item.Selected = false;
            }
        }

        /// <summary>
        /// The one place editor text reaches the book. It runs only when a chapter is shown and the
        /// text changed. Resetting Modified prevents copying the same text twice. IsModified is set
        /// so the book counts as unsaved. Any code that changes _currentChapter, reorders, exports
        /// or saves chapters must call this first, or the typing is lost.
        /// </summary>
        private void EnsureCurrentChapterSaved()
        {
            if (this._currentChapter != null && this.richTextBoxContent.Modified)
            {
                this._currentChapter.Content = this.richTextBoxContent.Text;
                this.richTextBoxContent.Modified = false;
                this.IsModified = true;
            }
        }

        /// <summary>
        /// Inserts a list item only. The caller must insert the same chapter into _umdFile.Chapters
        /// at the same index to keep the two in step.
        /// </summary>
        private void InsertChapterToListView(int index, Chapter chapter, bool selected = false)
        {
            ListViewItem item = new ListViewItem(chapter.Title);
            item.Tag = chapter;
            this.listViewChapters.Items.Insert(index, item);
            if (selected)
            {
                item.Selected = true;
            }
        }

        /// <summary>
        /// Adds list items only, optionally selected, with repainting batched. The drop handler
        /// calls it after AddRange has put the same chapters into the book.
        /// </summary>
        private void AppendChaptersToListView(List<Chapter> chapters, bool selected = false)
        {
            this.listViewChapters.BeginUpdate();
            foreach (Chapter chapter in chapters)
            {
                ListViewItem item = new ListViewItem(chapter.Title);
                item.Tag = chapter;
                this.listViewChapters.Items.Add(item);
                if (selected)
                {
                    item.Selected = true;
                }
            }
            this.listViewChapters.EndUpdate();
        }

        /// <summary>
        /// 将UMD文件书本章节重新加载到列表中
        /// </summary>
        private void ReBindListViewChapters(bool ensureCurrentChapterSaved = true, List<Chapter> selectedChapters = null)
        {
            // Flushing before the rebuild matters because the selection, and with it
            // _currentChapter, is about to change.
            if (ensureCurrentChapterSaved)
            {
                EnsureCurrentChapterSaved();
            }
            // The list is rebuilt from the book's chapter order, so list index i always equals
            // Chapters index i afterwards. SelectChapter, SaveBatchEditChapterNames and the drop
            // handler rely on that.
            this.listViewChapters.Clear();
            this.listViewChapters.BeginUpdate();
            ListViewItem item;
            foreach (Chapter c in _umdFile.Chapters)
            {
                item = new ListViewItem(c.Title);
                item.Tag = c;
                this.listViewChapters.Items.Add(item);
                // Items whose chapter is found in selectedChapters through List.Contains come back
                // selected, so newly inserted chapters stay highlighted.
                if (selectedChapters != null && selectedChapters.Contains(c))
                {
                    item.Selected = true;
                }
            }
            this.listViewChapters.EndUpdate();
        }

        /// <summary>
        /// Every caller clears the selection first, so this item becomes SelectedItems[0] and
        /// SelectedIndexChanged loads it into the editor. EnsureVisible scrolls it into view.
        /// </summary>
        private void SelectChapter(int index)
        {
            listViewChapters.Items[index].Selected = true;
            listViewChapters.EnsureVisible(index);
        }

        #endregion

        #region 保存操作方法
        private void AlertIsSaving()
        {
            MessageBox.Show("温馨提示：文件正在保存中，请您稍后重试！");
        }

        /// <summary>
        /// 检查是否正在保存中，是则显示正在保存中对话框
        /// </summary>
        /// <returns></returns>
        private bool CheckIsSavingAndAlert()
        {
            // Returns true, after telling the user, when a save is running and the caller should
            // stop.
            if (this.IsSaving)
            {
                AlertIsSaving();
                return true;
            }
            return false;
        }

        //BackgroundWorker异步保存UMD文件，避免卡界面
        private bool SaveFile(SaveCompleteProcessDelegate saveCompleteProcess)
        {
            // Quick check before taking the lock; it is repeated inside because two calls can both
            // pass this point.
            if (this.IsSaving)
            {
                AlertIsSaving();
                return false;
            }
            //线程锁的方式防止可能误并发导致的重复保存
            lock (this)
            {
                // The second check and the setting of IsSaving happen under the same lock, so only
                // one caller can start a worker.
                if (this.IsSaving)
                {
                    AlertIsSaving();
                    return false;
                }    
                // Pending editor text goes into the book before the worker reads it.
                EnsureCurrentChapterSaved();
                // No path yet: the save dialog's FileOk handler sets _path and _fileName before
                // ShowDialog returns, so the title can be updated here. Cancelling returns false,
                // so no save happens and the continuation never runs.
                if (!(this._path.Length > 0))
                {
                    if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    this.Text = _fileName + " - " + InitFormTitle;
                }
                // IsSaving is cleared only in SaveComplete. The continuation travels to the worker
                // as its argument and comes back as e.Result.
                this.IsSaving = true; //准备保存
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(BeginSave);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SaveComplete);
                bw.RunWorkerAsync(saveCompleteProcess);
            }
            // True means a save was started, not that it succeeded. A failure is shown by
            // SaveComplete, and the continuation is then skipped.
            return true; //允许保存
        }

        /// <summary>
        /// Runs on a worker thread. It writes the book to _path and hands the continuation delegate
        /// back through e.Result.
        /// </summary>
        private void BeginSave(object sender, DoWorkEventArgs e)
        {
            this._umdFile.Save(this._path, true);
            e.Result = e.Argument;
        }

        /// <summary>
        /// Sets _path from the chosen name with a .umd extension forced: "abc.txt" becomes
        /// "abc.umd" and _fileName "abc". A book with no title takes the file name, and one with no
        /// author takes the Windows user name.
        /// </summary>
        private void saveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            this._path = saveFileDialog.FileName;
            if (Path.GetExtension(this.saveFileDialog.FileName).ToLower() != ".umd")
            {
                this._path = Path.ChangeExtension(this.saveFileDialog.FileName, ".umd");
            }
            this._fileName = Path.GetFileNameWithoutExtension(this._path);
            this._umdFile.Title = string.IsNullOrEmpty(this._umdFile.Title) ? this._fileName : this._umdFile.Title;
            this._umdFile.Author = string.IsNullOrEmpty(this._umdFile.Author) ? Environment.UserName : this._umdFile.Author;
        }

        /// <summary>
        /// IsSaving is released first, even on error, so a failed save does not block later saves.
        /// On success both unsaved flags are cleared, and the continuation runs on the UI thread.
        /// </summary>
        private void SaveComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            this.IsSaving = false; //释放锁
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            this.IsModified = false;
            this.richTextBoxContent.Modified = false;
            SaveCompleteProcessDelegate method = e.Result as SaveCompleteProcessDelegate;
            method.Invoke();
        }

        #endregion

        #region 工具栏按钮或菜单选项操作方法

        /// <summary>
        /// With unsaved changes, Yes saves and resets to a new book only after the save completes,
        /// No resets at once, and Cancel does nothing. Editor text counts as unsaved only when the
        /// book has chapters.
        /// </summary>
        private void MenuItem_New_Click(object sender, EventArgs e)
        {
            if (CheckIsSavingAndAlert())
            {
                return;
            }
            //是否已经修改
            if (this.IsModified || (this.richTextBoxContent.Modified && this.listViewChapters.Items.Count > 0))
            {
                DialogResult result = MessageBox.Show("文件 " + _fileName + " 的内容已经改变。\n想要保存文件吗？", "UMD编辑器提示您", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        SaveFile(NewFileProcess);
                        return;
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message);
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            //文件改变已经过检查
            NewFileProcess();
        }

        /// <summary>
        /// Same unsaved-changes rules as new-file, but the continuation shows the open dialog. The
        /// book is actually read in openFileDialog_FileOk, not after ShowDialog returns.
        /// </summary>
        private void MenuItem_OpenFile_Click(object sender, EventArgs e)
        {
            SaveCompleteProcessDelegate saveCompleteProcess;
            if (CheckIsSavingAndAlert())
            {
                return;
            }
            //是否已经修改
            if (this.IsModified || (this.richTextBoxContent.Modified && this.listViewChapters.Items.Count > 0))
            {
                DialogResult result = MessageBox.Show("文件 " + _fileName + " 的内容已经改变。\n想要保存文件吗？", "UMD编辑器提示您", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        saveCompleteProcess = () => this.openFileDialog.ShowDialog();
                        SaveFile(saveCompleteProcess);
                        return;
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message);
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            //文件改变已经过检查
            this.openFileDialog.ShowDialog();
        }

        /// <summary>
        /// Raised only when the user confirms a file. It points the form at that file and starts
        /// the background read.
        /// </summary>
        private void openFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            this._path = openFileDialog.FileName;
            this._fileName = Path.GetFileNameWithoutExtension(this._path);
            ReadFile();
        }

        /// <summary>
        /// Edits the book's properties in a modal form that is given the live UMDFile object. This
        /// is refused during a save, because the worker is reading that object.
        /// </summary>
        private void MenuItem_Cover_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckIsSavingAndAlert())
                {
                    return;
                }
                FileProtertyForm fpf = new FileProtertyForm();
                fpf.UMDFile = _umdFile;
                if (fpf.ShowDialog() == DialogResult.OK)
                {
                    // On OK the book is marked changed only if it has chapters or non-blank editor
                    // text, so editing properties of an empty new book does not lead to a save
                    // prompt.
                    if (this.listViewChapters.Items.Count >= 1 || this.richTextBoxContent.Text.Trim().Length >= 1)
                    {
                        this.IsModified = true;
                    }
                }
                // The form's reference to the book is cleared before it is disposed.
                fpf.UMDFile = null;
                fpf.Dispose();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Refuses to save a book with no chapters and a blank editor. Otherwise it starts a
        /// background save whose continuation reports completion.
        /// </summary>
        private void MenuItem_Save_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewChapters.Items.Count < 1 && this.richTextBoxContent.Text.Trim().Length < 1)
                {
                    MessageBox.Show("温馨提示：请确认有文件内容再使用保存功能！");
                    return;
                }
                SaveCompleteProcessDelegate saveCompleteProcess = () => MessageBox.Show("已保存完毕！");
                SaveFile(saveCompleteProcess);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Application.Exit raises FormClosing on this form, so the unsaved-changes prompt still
        /// applies.
        /// </summary>
        private void MenuItem_Exit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// 在退出的时候保存章节内容
        /// </summary>
        private void UMDEditorMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while a save is running.
            if (CheckIsSavingAndAlert())
            {
                e.Cancel = true;
                return;
            }
            // Yes cancels this close and starts a save whose continuation calls Application.Exit.
            // By then the unsaved flags are cleared, so the second close passes without a prompt.
            // No closes without saving, and Cancel keeps the form open.
            if (this.IsModified || (this.richTextBoxContent.Modified && this.listViewChapters.Items.Count > 0))
            {
                DialogResult result = MessageBox.Show("文件 " + _fileName + " 的内容已经改变。\n想要保存文件吗？", "UMD编辑器提示您", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        e.Cancel = true;
                        SaveCompleteProcessDelegate saveCompleteProcess = () => Application.Exit();
                        SaveFile(saveCompleteProcess);
                    }
                    catch (Exception er)
                    {
                        MessageBox.Show(er.Message);
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void MenuItem_About_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
            about.Dispose();
        }

        /// <summary>
        /// 检查并注册umd文件关联
        /// </summary>
        private static bool _inCheckIsRegistered = false;
        /// <summary>
        /// Checks, and if needed writes, the .umd association on a background worker. The static
        /// flag stops a second check from starting while one is running, and it is cleared when the
        /// worker finishes.
        /// </summary>
        private void BeginCheckIsRegistered()
        {
            if (_inCheckIsRegistered)
            {
                return; //防止并发操作
            }
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, e) =>
            {
                // This runs on a worker thread. Full registration happens only when the .umd or
                // KEYNAME key is missing, since CheckIsRegistered repairs an existing one in place.
                if (!CheckIsRegistered())
                {
                    LinkWithExtension();
                }
            };
            bw.RunWorkerCompleted += (s, e) =>
            {
                _inCheckIsRegistered = false;
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                }
            };
            // Set before the worker starts, so a second call made at once already sees it.
            _inCheckIsRegistered = true;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 工具栏按钮打开批量转换
        /// </summary>
        private void toolStripButtonBatch_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one batch window exists at a time. A click while it is open does nothing,
                // and a click after it was closed (disposed) creates a new one.
                if (batchForm == null || batchForm.IsDisposed)
                {
                    // On a 64-bit OS the skin engine is switched off while the batch window is
                    // open, and the window's FormClosed handler calls InitSkin to restore the
                    // saved skin. SetSkin keeps the engine off under the same condition.
                    bool is64Bit = Utility.Is64BitOperatingSystem();
                    skinEngine1.Active = skinEngine1.Active && !is64Bit;
                    batchForm = new BatchConvertForm();
                    if (is64Bit)
                    {
                        batchForm.FormClosed += (o, fe) => 
                        {
                            InitSkin();
                        };
                    }
                    batchForm.Show();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 导出章节到txt文件
        /// </summary>
        private void toolStripButtonExportToTxt_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports the whole book as one txt file. It is refused during a save and when
                // there is nothing to export.
                if (CheckIsSavingAndAlert())
                {
                    return;
                }
                if (this.listViewChapters.Items.Count < 1 && this.richTextBoxContent.Text.Trim().Length < 1)
                {
                    MessageBox.Show("温馨提示：请确认有文件内容再使用导出功能！");
                    return;
                }
                // Pending editor text is flushed so the current chapter is exported as shown.
                EnsureCurrentChapterSaved();
                this.saveFileDialogExport.Filter = _txtFileFilter;
                this.saveFileDialogExport.FileName = string.IsNullOrEmpty(this._fileName) ? DEFAULT_FILE_NAME : this._fileName;
                if (saveFileDialogExport.ShowDialog() == DialogResult.OK)
                {
                    string txtFilePath = this.saveFileDialogExport.FileName;
                    if (Path.GetExtension(this.saveFileDialogExport.FileName).ToLower() != ".txt")
                    {
                        txtFilePath = Path.ChangeExtension(this.saveFileDialogExport.FileName, ".txt");
                    }
                    // ToList passes the chapters as a new list in book order.
                    Utility.UmdChaptersToTxtFile(this._umdFile.Chapters.ToList(), txtFilePath);
                    MessageBox.Show("成功导出为txt文本文件！");
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// txt转umd
        /// </summary>
        private void toolButtonTxtToUmd_Click(object sender, EventArgs e)
        {
            try
            {
                // The conversion runs only if a file was chosen, and the success message appears
                // only when Utility reports success.
                if (this.openFileDialogTxt.ShowDialog() == DialogResult.OK && TxtToUmd(openFileDialogTxt.FileName))
                    MessageBox.Show("温馨提示：选择的txt文件已成功转成umd文件！");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 从选择的txt文件中添加内容到编辑区
        /// </summary>
        private void toolStripButtonSelectTxtToEditor_Click(object sender, EventArgs e)
        {
            try
            {
                // The editor is disabled when no chapter exists, so text can only be added to a
                // chapter.
                if (!this.richTextBoxContent.Enabled)
                {
                    MessageBox.Show("温馨提示：操作失败！当前编辑区为不可用状态！" + Environment.NewLine + "您可能要先新建一个章节！");
                    return;
                }
                if (this.openFileDialogTxt.ShowDialog() == DialogResult.OK)
                {
                    string txtContent = Utility.GetTxtContent(openFileDialogTxt.FileName);
                    // The file text is appended after a newline at the end of the current
                    // chapter's editor text. Marking Modified makes the next flush copy it into
                    // the chapter.
                    this.richTextBoxContent.AppendText("\n" + txtContent);
                    this.richTextBoxContent.Modified = true;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 编辑器字体设置
        /// </summary>
        private void MenuItemFont_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts from the editor's current font and color.
                this.fontDialog.Font = richTextBoxContent.Font;
                this.fontDialog.Color = richTextBoxContent.ForeColor;
                if (this.fontDialog.ShowDialog() == DialogResult.OK)
                {
                    // Modified is captured before the font change and restored after it, so
                    // restyling is never taken as a text edit by EnsureCurrentChapterSaved.
                    bool wasModified = this.richTextBoxContent.Modified;
                    this.richTextBoxContent.Font = this.fontDialog.Font;
                    this.richTextBoxContent.ForeColor = this.fontDialog.Color;
                    Config.Font.FamilyName = this.fontDialog.Font.FontFamily.Name;
                    Config.Font.EmSize = this.fontDialog.Font.Size;
                    Config.Font.Style = this.fontDialog.Font.Style;
                    Config.Font.GdiCharSet = this.fontDialog.Font.GdiCharSet;
                    Config.Font.GdiVerticalFont = this.fontDialog.Font.GdiVerticalFont;
                    Config.Font.GraphicsUnit = this.fontDialog.Font.Unit;
                    // Saved as an ARGB integer string, which InitEditorFont converts back with
                    // Color.FromArgb.
                    Config.FontColor = this.fontDialog.Color.ToArgb().ToString();
                    this.richTextBoxContent.Modified = wasModified;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 批量编辑章节名
        /// </summary>
        private void MenuItemBatchEditChapterName_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs at least one chapter and no running save. The modal form gets this form
                // and the current titles; SaveBatchEditChapterNames is the method through which
                // edited names come back.
                if (this._umdFile.Chapters.Count == 0)
                {
                    MessageBox.Show("当前没有章节！");
                    return;
                }
                if (CheckIsSavingAndAlert())
                {
                    return;
                }
                BatchEditChapterTitleForm frm = new BatchEditChapterTitleForm(this, this._umdFile.Chapters.ChapterTitles);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Writes titles by position into both the book and the list, which works because the two
        /// share the same order. It expects no more titles than chapters. Only isTitleModified
        /// decides whether the book is marked changed.
        /// </summary>
        public void SaveBatchEditChapterNames(List<string> titles, bool isTitleModified)
        {
            for (int i = 0; i < titles.Count; i++)
            {
                this._umdFile.Chapters[i].Title = titles[i];
                this.listViewChapters.Items[i].Text = titles[i];
            }
            if (isTitleModified)
            {
                this.IsModified = true;
            }
        }

        /// <summary>
        /// Shared by the form and the editor. For file drops it turns off the editor's own
        /// drag-and-drop, so the file is handled by UMDEditorMain_DragDrop instead of being
        /// inserted as text, and it shows the copy cursor.
        /// </summary>
        private void UMDEditorMain_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                this.richTextBoxContent.EnableAutoDragDrop = false;
                e.Effect = DragDropEffects.Copy;
            }
        }
        /// <summary>
        /// Handles the first dropped file only. A .txt, after confirmation, is converted to a .umd
        /// beside it. A .umd is opened with the usual unsaved-changes prompt. Anything else gets a
        /// message. The editor's auto drag-and-drop is switched back on along the way.
        /// </summary>
        private void UMDEditorMain_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Effect == DragDropEffects.Copy || !this.richTextBoxContent.EnableAutoDragDrop)
                {
                    string filePath = ((System.Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
                    if (File.Exists(filePath))
                    {
                        string extension = Path.GetExtension(filePath).ToLower();
                        if (extension == ".txt")
                        {
                            if (DialogResult.Yes == MessageBox.Show("你确认要把该文件生成为umd格式的文件吗？", "UMD编辑器提示您", System.Windows.Forms.MessageBoxButtons.YesNo))
                            {
                                if (TxtToUmd(filePath))
                                {
                                    MessageBox.Show("温馨提示：选择的txt文件已成功转成umd文件！");
                                }
                            }
                        }
                        else if (extension == ".umd")
                        {
                            if (this.IsModified || (this.richTextBoxContent.Modified && this.listViewChapters.Items.Count > 0))
                            {
                                DialogResult result = MessageBox.Show("文件 " + _fileName + " 的内容已经改变。\n想要保存文件吗？", "UMD编辑器提示您", MessageBoxButtons.YesNoCancel);
                                if (result == DialogResult.Yes)
                                {
                                    // Yes: the dropped file is loaded by the save's continuation
                                    // after the save completes. If SaveFile returns false, because
                                    // a save is running or the save dialog was cancelled, the drop
                                    // is reported as failed.
                                    if (!SaveFile(() => { this._path = filePath; this._fileName = Path.GetFileNameWithoutExtension(this._path); ReadFile(); }))
                                    {
                                        //这边在线程保存UMD文件失败，则告诉操作系统拖拽操作失败
                                        e.Effect = DragDropEffects.None;
                                        return;
                                    } 
                                    this.richTextBoxContent.EnableAutoDragDrop = true;
                                    return;
                                }
                                else if (result == DialogResult.Cancel)
                                {
                                    e.Effect = DragDropEffects.None;
                                    return;
                                }
                            }
                            // No unsaved changes, or the user chose No: the dropped file replaces
                            // the book directly.
                            this._path = filePath;
                            this._fileName = Path.GetFileNameWithoutExtension(this._path);
                            ReadFile();
                        }
                        else
                        {
                            MessageBox.Show("温馨提示：编辑器不支持该文件格式！");
                        }
                    }
                    this.richTextBoxContent.EnableAutoDragDrop = true;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        #endregion

        #region 注册文件资源方法
        /// <summary>
        /// Shell notification values: SHCNE_ASSOCCHANGED reports that file associations changed,
        /// and SHCNF_FLUSH makes the call return only after the notice is processed.
        /// </summary>
        private const uint SHCNE_ASSOCCHANGED = 0x08000000;
        private const uint SHCNF_IDLIST = 0x0000;
        private const uint SHCNF_FLUSH = 0x1000;

        /// <summary>
        /// Windows shell32 SHChangeNotify, called after the association is written or repaired.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// Writes the association under HKEY_CLASSES_ROOT: the KEYNAME key with KEYVALUE as
        /// default, shell\open\command set to "&lt;exe&gt;" "%1", DefaultIcon set to the exe path,
        /// and ".umd" pointing at KEYNAME. The quotes keep paths with spaces intact when the shell
        /// substitutes %1.
        /// </summary>
        private void LinkWithExtension()
        {
            string appPath = Application.ExecutablePath;
            string strShell = string.Format("\"{0}\" \"%1\"", appPath);//shell\open\command的命令内容

            //创建一个子健ClassesRoot，名称KEYNAME，如果已存在，则删除
            RegistryKey ckey = Registry.ClassesRoot.OpenSubKey(KEYNAME, true);
            if (ckey != null)
            {
                // An existing key is deleted with all its subkeys, so nothing stale survives
                // before it is recreated.
                Registry.ClassesRoot.DeleteSubKeyTree(KEYNAME);
            }

            //设置该子健的默认值为KEYVALUE
            ckey = Registry.ClassesRoot.CreateSubKey(KEYNAME);
            ckey.SetValue("", KEYVALUE);

            //创建shell\open\command子健，并设置默认值
            ckey = ckey.CreateSubKey("shell");
            ckey = ckey.CreateSubKey("open");
            ckey = ckey.CreateSubKey("command");
            ckey.SetValue("", strShell);

            //创建图标名称空间
            ckey = Registry.ClassesRoot.OpenSubKey(KEYNAME, true);
            ckey = ckey.CreateSubKey("DefaultIcon");
            ckey.SetValue("", appPath);

            //在".umd"下增加默认值
            if (Registry.ClassesRoot.OpenSubKey(".umd") == null)
            {
                ckey = Registry.ClassesRoot.CreateSubKey(".umd");
                ckey.SetValue("", KEYNAME);
            }
            else
            {
                ckey = Registry.ClassesRoot.OpenSubKey(".umd", true);
                ckey.SetValue("", KEYNAME);
            }

            SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_FLUSH, IntPtr.Zero, IntPtr.Zero); //刷新注册表
        }

        /// <summary>
        /// Returns false when either the ".umd" key or the KEYNAME key is missing, which leads to
        /// full registration. Otherwise it repairs the open command and the icon in place so they
        /// match the current executable, for example after the program was moved, and returns true.
        /// The shell is notified only when something was rewritten.
        /// </summary>
        private bool CheckIsRegistered()
        {
            RegistryKey fKey = Registry.ClassesRoot.OpenSubKey(".umd");
            RegistryKey cKey = Registry.ClassesRoot.OpenSubKey(KEYNAME);
            bool hasChanged = false; //自动更新设置项
            if (fKey != null && cKey != null)
            {
                string strShell = string.Format("\"{0}\" \"%1\"", Application.ExecutablePath);//shell\open\command的命令内容
                RegistryKey keyChild = cKey.OpenSubKey("shell", true).OpenSubKey("open", true).OpenSubKey("command", true);//shell/open/command
                //如果需要, 自动修改windows系统打开方式
                if (keyChild.GetValue("").ToString() != strShell)
                {
                    keyChild.SetValue("", strShell);
                    hasChanged = true;
                }

                // A missing DefaultIcon key is created; an existing one whose value differs from
                // the exe path is rewritten.
                keyChild = cKey.OpenSubKey("DefaultIcon", true);
                if (keyChild == null)
                {
                    keyChild = Registry.ClassesRoot.OpenSubKey(KEYNAME, true).CreateSubKey("DefaultIcon");
                    keyChild.SetValue("", Application.ExecutablePath);
                    hasChanged = true;
                }
                else if (keyChild.GetValue("").ToString() != Application.ExecutablePath)
                {
                    keyChild.SetValue("", Application.ExecutablePath);
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_FLUSH, IntPtr.Zero, IntPtr.Zero); //刷新注册表
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region 切换皮肤相关

        /// <summary>
        /// Loads Skins\&lt;name&gt;.ssk and stores the name for the next start. The engine stays
        /// inactive on a 64-bit OS while the batch window is open, matching
        /// toolStripButtonBatch_Click.
        /// </summary>
        private void SetSkin(string skinName)
        {
            this.skinEngine1.SkinFile = _currentFolder + @"\Skins\" + skinName + ".ssk";
            this.skinEngine1.Active = !Utility.Is64BitOperatingSystem() || this.batchForm == null || this.batchForm.IsDisposed;
            Config.LastUsedSkin = skinName;
        }

        private void MenuItem_Skin_MacOS_Click(object sender, EventArgs e)
        {
            try
            {
                // The skin names passed to SetSkin must match both the .ssk file names and the
                // cases in CheckUsedSkinMenuItem, or the check mark is lost on the next start.
                SetSkin("MacOS");
                CheckSelectedSkin(MenuItem_Skin_MacOS.Name);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void MenuItem_Skin_OCyan_Click(object sender, EventArgs e)
        {
            try
            {
                SetSkin("OneCyan");
                CheckSelectedSkin(MenuItem_Skin_OCyan.Name);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void MenuItem_Skin_Page1_Click(object sender, EventArgs e)
        {
            try
            {
                SetSkin("PageColor1");
                CheckSelectedSkin(MenuItem_Skin_Page1.Name);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void MenuItem_Skin_VistaG_Click(object sender, EventArgs e)
        {
            try
            {
                SetSkin("vistaGreen");
                CheckSelectedSkin(MenuItem_Skin_VistaG.Name);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void MenuItem_Skin_Wave1_Click(object sender, EventArgs e)
        {
            try
            {
                SetSkin("WaveColor1");
                CheckSelectedSkin(MenuItem_Skin_Wave1.Name);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void MenuItem_Skin_SystemDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // Turning the engine off leaves SkinFile as it was. "SystemDefault" is the value
                // InitSkin treats as no skin.
                Config.LastUsedSkin = "SystemDefault";
                this.skinEngine1.Active = false;
                CheckSelectedSkin(MenuItem_Skin_SystemDefault.Name);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Makes the skin items behave like radio buttons: only the item with the given Name stays
        /// checked. Each entry in this drop-down is a menu item, so the cast in the loop holds.
        /// </summary>
        private void CheckSelectedSkin(string itemName)
        {
            foreach (ToolStripMenuItem item in MenuItem_Skin.DropDownItems)
            {
                item.Checked = item.Name == itemName;
            }
        }

        #endregion

        #region RichTextBoxContent右键菜单方法
        /// <summary>
        /// SourceControl is the control the menu was opened on, the editor. Selecting it first
        /// returns focus to it before the clipboard action.
        /// </summary>
        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = this.contextMenuContent.SourceControl as RichTextBox;
            rtb.Copy();
        }

        private void 粘贴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = this.contextMenuContent.SourceControl as RichTextBox;
            rtb.Paste();
        }

        private void 剪切ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = this.contextMenuContent.SourceControl as RichTextBox;
            rtb.Cut();
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = this.contextMenuContent.SourceControl as RichTextBox;
            // Deleting is done by replacing the selection with an empty string.
            rtb.SelectedText = "";
        }

        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = this.contextMenuContent.SourceControl as RichTextBox;
            rtb.SelectAll();
        }

        private void 撤销ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = this.contextMenuContent.SourceControl as RichTextBox;
            rtb.Undo();
        }

        /// <summary>
        /// The current chapter's index is 0-based while GoToChapter takes a 1-based number, so
        /// passing the index itself selects the previous chapter. If the current index is 3,
        /// GoToChapter(3) selects Items[2].
        /// </summary>
        private void 上一章ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentChapter != null)
            {
                int index = this._umdFile.Chapters.IndexOf(_currentChapter);
                if (index - 1 >= 0)
                {
                    GoToChapter(index);
                }
            }
        }

        /// <summary>
        /// Passing index + 2 converts to 1-based and steps forward: if the current index is 3,
        /// GoToChapter(5) selects Items[4].
        /// </summary>
        private void 下一章ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentChapter != null)
            {
                int index = this._umdFile.Chapters.IndexOf(_currentChapter);
                if (index + 1 <= this.ChapterCount - 1)
                {
                    GoToChapter(index + 2);
                }
            }
        }

        /// <summary>
        /// Copy, cut and delete need selected text, and undo needs something to undo. Next and
        /// previous follow the current chapter's position in the book, and both are disabled when
        /// no chapter is shown.
        /// </summary>
        private void contextMenuContent_Opening(object sender, CancelEventArgs e)
        {
            bool hasSelection = (contextMenuContent.SourceControl as RichTextBox).SelectionLength > 0;
            this.复制ToolStripMenuItem.Enabled = hasSelection;
            this.剪切ToolStripMenuItem.Enabled = hasSelection;
            this.删除ToolStripMenuItem.Enabled = hasSelection;
            this.撤销ToolStripMenuItem.Enabled = (contextMenuContent.SourceControl as RichTextBox).CanUndo;

            bool nextEnabled = false;
            bool previousEnabled = false;
            if (_currentChapter != null)
            {
                int currentIndex = this._umdFile.Chapters.IndexOf(_currentChapter);
                nextEnabled = !(currentIndex + 1 == ChapterCount);
                previousEnabled = !(currentIndex == 0);
            }

            this.下一章ToolStripMenuItem.Enabled = nextEnabled;
            this.上一章ToolStripMenuItem.Enabled = previousEnabled;
        }
        #endregion

        #region 章节列表ListView拖拽排序创建UMD方法
        /// <summary>
        /// The drag payload is a List&lt;ListViewItem&gt; of the selected items. The list's drag
        /// handlers use that type to tell an internal reorder from a file drop.
        /// </summary>
        private void listViewChapters_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.listViewChapters.DoDragDrop(GetSelectedChapterItems(), DragDropEffects.Move);
        }

        /// <summary>
        /// Internal drags get Move, dropped files (txt import) get Copy, and anything else is
        /// refused.
        /// </summary>
        private void listViewChapters_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(List<ListViewItem>)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        //快滚操作因为卡顿导致体验差，所以采用了定时器控制来优化
        private int mintScrollDirection;
        /// <summary>
        /// WM_VSCROLL with SB_LINEUP or SB_LINEDOWN as wParam scrolls the list by one line.
        /// </summary>
        private const int WM_VSCROLL = 0x115;
        private const int SB_LINEUP = 0;
        private const int SB_LINEDOWN = 1;
        /// <summary>
        /// Windows user32 SendMessage, used by tmrLVScroll_Tick to scroll the list while dragging.
        /// </summary>
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SendMessage(
          IntPtr hWnd,
          int wMsg,
          IntPtr wParam,
          IntPtr lParam);

        /// <summary>
        /// The item highlighted on the previous DragOver; reset to null at the end of each drop.
        /// </summary>
        private ListViewItem _dropTargetItem = null;
        /// <summary>
        /// Scrolls the list while the pointer is near an edge and highlights the item under it.
        /// With a font height of 12, Y ≤ 6 starts scrolling up and Y ≥ ClientHeight − 6 starts
        /// scrolling down. The timer then scrolls one line per tick, at the default 100 ms interval
        /// since the designer sets none.
        /// </summary>
        private void listViewChapters_DragOver(object sender, DragEventArgs e)
        {
            List<ListViewItem> dragItemsCol = (List<ListViewItem>)e.Data.GetData(typeof(List<ListViewItem>)); //可能为null
            //通过该句实现自动滚动
            Point p = new Point(e.X, e.Y);
            Point p1 = listViewChapters.PointToClient(p);
            if (p1.Y <= this.listViewChapters.Font.Height / 2)
            {
                this.mintScrollDirection = SB_LINEUP;
                tmrLVScroll.Enabled = true;
            }
            else if (p1.Y >= this.listViewChapters.ClientSize.Height - this.listViewChapters.Font.Height / 2)
            {
                this.mintScrollDirection = SB_LINEDOWN;
                tmrLVScroll.Enabled = true;
            }
            else
            {
                tmrLVScroll.Enabled = false;
            }
            //获取hightlighted的项
            p = new Point(e.X, e.Y);
            p1 = listViewChapters.PointToClient(p);
            ListViewItem item = this.listViewChapters.GetItemAt(p1.X, p1.Y);
            // _dropTargetItem is the item highlighted on the previous DragOver. Its highlight is
            // dropped once the pointer leaves it.
            if (_dropTargetItem != null && _dropTargetItem != item)
            {
                _dropTargetItem.Selected = false;
            }

            // For file drags the selection is cleared first (flushing the editor) so the hovered
            // item alone marks the drop point. For internal moves, the hovered item is added to
            // the selection unless it is one being dragged.
            if (item != null)
            {
                if (dragItemsCol == null || !dragItemsCol.Contains(item))
                {
                    if (dragItemsCol == null)
                    {
                        this.SetAllChaptersNotSelected();
                    }
                    item.Selected = true;
                    _dropTargetItem = item;
                }
            }
        }

        /// <summary>
        /// Either reorders the dragged chapters or imports dropped txt files as chapters at the
        /// drop point.
        /// </summary>
        private void listViewChapters_DragDrop(object sender, DragEventArgs e)
        {
            // The drop ends the drag, so the list stops scrolling.
            tmrLVScroll.Enabled = false;
            //获取当前项
            Point p = new Point(e.X, e.Y);
            Point p1 = listViewChapters.PointToClient(p);
            ListViewItem item = this.listViewChapters.GetItemAt(p1.X, p1.Y);
            if (item == null && this.listViewChapters.Items.Count > 0) //在链表末端contains处放置，会导致返回个null
            {
                // When no item is under the pointer, the probe is repeated near the right edge of
                // the first item at the same height, then one item height lower. If both fail, the
                // drop counts as past the end of the list.
                item = this.listViewChapters.GetItemAt(this.listViewChapters.Items[0].Bounds.Width - 5, p1.Y);
                if (item == null)
                {
                    item = this.listViewChapters.GetItemAt(this.listViewChapters.Items[0].Bounds.Width - 5, p1.Y + this.listViewChapters.Items[0].Bounds.Height);
                }
            }
            List<ListViewItem> dragItemsCol = (List<ListViewItem>)e.Data.GetData(typeof(List<ListViewItem>));
            if (dragItemsCol != null && dragItemsCol.Count > 0)
            {
                //重新排序
                if (item == null) //拖放到列表末端外部
                {
                    // Each dragged chapter is passed to Chapters.Move with its current index and
                    // Count as the destination.
                    foreach (ListViewItem dragItem in dragItemsCol)
                    {
                        this._umdFile.Chapters.Move(this._umdFile.Chapters.IndexOf(dragItem.Tag as Chapter), this._umdFile.Chapters.Count);
                    }
                }
                else
                {
                    if (dragItemsCol.Contains(item)) //拖放到自身及自身选择的项中不做处理
                    {
                        return;
                    }
                    // The target's index is looked up again on every pass, because each move can
                    // shift positions.
                    foreach (ListViewItem dragItem in dragItemsCol)
                    {
                        this._umdFile.Chapters.Move(this._umdFile.Chapters.IndexOf(dragItem.Tag as Chapter), this._umdFile.Chapters.IndexOf(item.Tag as Chapter));
                    }
                }

                //将拖拽操作列表项的选中状态保留下来（可能拖拽到没有被选中的项上面，所以要额外保留拖拽的项）
                List<int> indexs = new List<int>();
                foreach (ListViewItem dragItem in dragItemsCol)
                {
                    indexs.Add(this._umdFile.Chapters.IndexOf(dragItem.Tag as Chapter));
                }

                // The target's index is added last so it can be scrolled into view. Its extra
                // selection, left over from the DragOver highlight, is undone after the rebuild.
                if (item != null)
                {
                    indexs.Add(this._umdFile.Chapters.IndexOf(item.Tag as Chapter));
                }

                //加载列表项
                ReBindListViewChapters();
                foreach (int i in indexs)
                {
                    this.listViewChapters.Items[i].Selected = true;
                }
                if (item != null)
                {
                    this.listViewChapters.Items[indexs[indexs.Count - 1]].Selected = false;//一个多余选中的项
                }
                this.listViewChapters.EnsureVisible(indexs[indexs.Count - 1]); //最后选中的项可见
                this.IsModified = true; //修改已修改的标志
            }
            else if (e.Effect == DragDropEffects.Copy)
            {
                // Only dropped paths that Utility reports as existing txt files are kept. When
                // there is more than one, they are ordered with StringLogicalComparer before
                // becoming chapters.
                List<string> allFiles = new List<string>((string[])e.Data.GetData(DataFormats.FileDrop));
                List<string> existTxtFiles = Utility.GetExistTxtFiles(allFiles);
                if (existTxtFiles.Count == 0)
                {
                    return;
                }
                else if (existTxtFiles.Count > 1)
                {
                    //改造文件为自然排序
                    existTxtFiles.Sort(new StringLogicalComparer());
                }
                this.SetAllChaptersNotSelected();//清除原有章节的选中状态
                List<Chapter> newChapters = Utility.TxtFilesToUmdChapters(existTxtFiles);
                // With no target, the chapters go to the end of both the book and the list.
                // Otherwise each is inserted at the target's current index. Because the target
                // moves one step right each time, the new chapters keep their order ahead of it:
                // with the target at 5 and files A, B, the order becomes A, B, target.
                if (item == null)
                {
                    //拖拽到链表末端
                    this._umdFile.Chapters.AddRange(newChapters);
                    AppendChaptersToListView(newChapters, true);
                    this.richTextBoxContent.Enabled = true;
                    this.listViewChapters.EnsureVisible(this.listViewChapters.Items.Count - 1);
                }
                else
                {
                    foreach (Chapter chapter in newChapters)
                    {
                        this._umdFile.Chapters.Insert(this._umdFile.Chapters.IndexOf(item.Tag as Chapter), chapter);
                    }
                    // The rebuild reselects the new chapters. It passes false because
                    // SetAllChaptersNotSelected already flushed the editor.
                    ReBindListViewChapters(false, newChapters);
                    listViewChapters.EnsureVisible(this._umdFile.Chapters.IndexOf(newChapters[newChapters.Count - 1]));
                }
                this.IsModified = true; //修改已修改的标志
            }

            _dropTargetItem = null;
        }
        /// <summary>
        /// Each tick scrolls the list one line in the direction chosen by the last DragOver.
        /// </summary>
        private void tmrLVScroll_Tick(object sender, EventArgs e)
        {
            SendMessage(this.listViewChapters.Handle, WM_VSCROLL, (System.IntPtr)this.mintScrollDirection, System.IntPtr.Zero);
        }

        #endregion

        #region 新创建文件操作方法

        /// <summary>
        /// Resets to an empty untitled book. The empty _path makes the next save ask for a file
        /// name, and the editor stays disabled until a chapter is added.
        /// </summary>
        private void NewFileProcess()
        {
            this.IsModified = false;
            this.listViewChapters.Clear();
            this.richTextBoxContent.Clear();
            this.richTextBoxContent.Enabled = false;
            this._currentChapter = null;
            this._fileName = string.Empty;
            this._path = string.Empty;
            this._umdFile = new UMDFile();
            this.Text = DEFAULT_FILE_NAME + " - " + InitFormTitle;
            GC.Collect();
        }

        #endregion
    }
}
