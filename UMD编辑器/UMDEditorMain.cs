/*
 * Edits a UMD e-book as a list of chapters: the ListView on the left shows one item per chapter,
 * and the RichTextBox on the right shows the text of one chapter. Each ListViewItem's Tag holds
 * the same Chapter object that sits in _umdFile.Chapters, and _currentChapter points at the
 * chapter whose text is in the editor. Before the selection changes, or before saving, exporting
 * or reordering, most handlers copy the editor text back into that chapter, so a maintainer adding
 * a new action should do the same. IsModified records changes to the book's structure and
 * metadata, while richTextBoxContent.Modified records typing that has not yet been copied back.
 * The save prompt checks both flags. At startup the form also checks the .umd file association in
 * the background, and it keeps the chosen skin and font in Config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using Sunisoft.IrisSkin;
using Microsoft.Win32;
using umdlib;

namespace UMD编辑器
{
    public partial class UMDEditorMain : Form
    {
        #region private consts

        /// <summary>
        /// ProgID under HKEY_CLASSES_ROOT that LinkWithExtension creates and that CheckIsRegistered
        /// looks up; the ".umd" key's default value is set to this name.
        /// </summary>
        private const string KEYNAME = "UMD编辑器ByElvetia";
        private const string KEYVALUE = "UMD编辑器 by elvetia";
        private const string DEFAULT_FILE_NAME = "无标题";
        private const string _txtFileFilter = "txt文件 (*.txt)|*.txt";
        private const string _umdFileFilter = "UMD文件 (*.umd)|*.umd";
        /// <summary>
        /// WM_VSCROLL (0x115); the timer sends it to the chapter list with SB_LINEUP or SB_LINEDOWN
        /// as wParam to scroll one line.
        /// </summary>
        private const int WM_VSCROLL = 277;           //滚动消息
        private const int SB_LINEUP = 0;
        private const int SB_LINEDOWN = 1;
        /// <summary>
        /// SHChangeNotify arguments: SHCNE_ASSOCCHANGED tells the shell that file associations
        /// changed, and SHCNF_FLUSH makes the call return only after the notification is handled.
        /// </summary>
        private const uint SHCNE_ASSOCCHANGED = 0x8000000;
        private const uint SHCNF_IDLIST = 0;
        private const uint SHCNF_FLUSH = 0x1000;

        #endregion

        #region private fields

        /// <summary>
        /// Empty means the book has never been saved or opened from disk; SaveFile then asks for a
        /// path before writing.
        /// </summary>
        private string _path = string.Empty;    //文件保存路径
        /// <summary>
        /// Name without extension, used in the window title and the save prompt; the parameterless
        /// constructor leaves it null, so the prompt then shows an empty name.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// The open book; New replaces it with a fresh instance, and every ListViewItem.Tag
        /// references one of its chapters.
        /// </summary>
        private UMDFile _umdFile = new UMDFile();    //UMDFile类
        /// <summary>
        /// Chapter whose text is in the editor, or null when there is none, for example after a
        /// delete or New; handlers check for null before copying editor text back.
        /// </summary>
        private Chapter _currentChapter;  //当前章项
        /// <summary>
        /// Title suffix built from the first three parts of the assembly version, e.g.
        /// "UMD编辑器V1.2.3".
        /// </summary>
        private string InitFormTitle = "UMD编辑器V" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        /// <summary>
        /// Set by structural edits (insert, move, delete, rename, cover and replace); typing in the
        /// editor is tracked separately by richTextBoxContent.Modified until it is copied into a
        /// chapter.
        /// </summary>
        private bool IsModified;
        /// <summary>
        /// Folder of the running executable; skin files are loaded from its Skins subfolder.
        /// </summary>
        private string _currentFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        private SkinEngine skinEngine = new SkinEngine();//换肤皮控件
        /// <summary>
        /// Passed as wParam of WM_VSCROLL on each timer tick, so it holds SB_LINEUP or SB_LINEDOWN.
        /// </summary>
        private int mintScrollDirection = 0;             //滚动方向，0向上滚动，1向下滚动
        /// <summary>
        /// Static, so it is shared by every instance of the form; it stops a second registration
        /// check from starting while one is still running.
        /// </summary>
        private static bool _inCheckIsRegistered;
        /// <summary>
        /// Item last highlighted as the drop target during a drag; DragOver deselects it when the
        /// pointer moves to another item.
        /// </summary>
        private ListViewItem _dropTargetItem;  //拖放项

        #endregion

        #region win32

        /// <summary>
        /// Used only by the scroll timer, to scroll the chapter list during a drag.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Tells Explorer to refresh icons and file associations after the registry is changed.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHChangeNotify")]
        private static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

        #endregion

        #region public properties

        /// <summary>
        /// Used by the context menu in the editor to decide whether a next chapter exists.
        /// </summary>
        public int ChapterCount
        {
            get { return _umdFile.Chapters.Count; }
        }

        #endregion

        #region ctor

        /// <summary>
        /// The editor stays disabled until a book with chapters is opened or a chapter is added, so
        /// that text cannot be typed without a chapter to hold it.
        /// </summary>
        public UMDEditorMain()
        {
            try
            {
                InitializeComponent();
                richTextBoxContent.Enabled = false;
                this.Text = DEFAULT_FILE_NAME + " - " + InitFormTitle;
                // Runs the file association check on a worker thread so that the window is not
                // blocked by registry access.
                BeginCheckIsRegistered();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the given file at startup, for example when a .umd file is opened from Explorer.
        /// Unlike the parameterless constructor, it does not disable the editor or start the
        /// association check.
        /// </summary>
        public UMDEditorMain(string file)
        {
            try
            {
                InitializeComponent();
                if (!string.IsNullOrEmpty(file))
                {
                    // FileInfo turns a relative path into a full path, so that later saves write
                    // to the same file.
                    var fileFullName = new FileInfo(file);
                    _path = fileFullName.FullName;  //打开的文件路径
                    _fileName = Path.GetFileNameWithoutExtension(_path);
                    ReadFile();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Handlers that need the controls to exist run here rather than in the constructor.
        /// </summary>
        private void UMDEditorMain_Load(object sender, EventArgs e)
        {
            //拖放文件打开操作
            richTextBoxContent.DragEnter += UMDEditorMain_DragEnter;
            // Gives the editor the same drop handlers as the form, so dropping a .txt or .umd file
            // onto the text also converts or opens it.
            richTextBoxContent.DragDrop += UMDEditorMain_DragDrop;
            InitSkin();
            InitEditorFont();
        }

        /// <summary>
        /// Restores the last skin. For example, "MacOS" loads "&lt;exe folder&gt;\Skins\MacOS.ssk";
        /// an empty name or "SystemDefault" stores "SystemDefault" and leaves the skin file unset.
        /// </summary>
        private void InitSkin()
        {
            // 从配置文档中读取用户最后一次使用的皮肤
            string skinName = Config.LastUsedSkin;
            if (skinName.Length > 0 && skinName != "SystemDefault")
            {
                skinEngine.SkinFile = _currentFolder + "\\Skins\\" + skinName + ".ssk";
                CheckUsedSkinMenuItem(skinName);
            }
            else
            {
                Config.LastUsedSkin = "SystemDefault";
                CheckUsedSkinMenuItem("SystemDefault");
            }
        }

        /// <summary>
        /// Applies the font and color that MenuItemFont_Click stored in Config; each part is
        /// skipped when its setting is empty.
        /// </summary>
        private void InitEditorFont()
        {
            if (!string.IsNullOrEmpty(Config.Font.FamilyName))
            {
                richTextBoxContent.Font = new Font(Config.Font.FamilyName, Config.Font.EmSize, Config.Font.Style,
                    Config.Font.GraphicsUnit, Config.Font.GdiCharSet, Config.Font.GdiVerticalFont);
            }
            if (!string.IsNullOrEmpty(Config.FontColor))
            {
                // FontColor is stored as the decimal string of Color.ToArgb(), so it is parsed
                // back into a color here.
                richTextBoxContent.ForeColor = Color.FromArgb(Convert.ToInt32(Config.FontColor));
            }
            // Clears the edit flag so that setting the font does not count as a change to the
            // text.
            richTextBoxContent.Modified = false;
        }

        // 使当前指定皮肤菜单显示已选
        private void CheckUsedSkinMenuItem(string skinName)
        {
            // A name that matches no case leaves every skin item unchecked.
            switch (skinName)
            {
                case "MacOS":
                    MenuItem_Skin_MacOS.Checked = true;
                    break;
                case "OneCyan":
                    MenuItem_Skin_OCyan.Checked = true;
                    break;
                case "PageColor1":
                    MenuItem_Skin_Page1.Checked = true;
                    break;
                case "vistaGreen":
                    MenuItem_Skin_VistaG.Checked = true;
                    break;
                case "WaveColor1":
                    MenuItem_Skin_Wave1.Checked = true;
                    break;
                case "SystemDefault":
                    MenuItem_Skin_SystemDefault.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// 打开文件方式时，读取文件内容
        /// </summary>
        private void ReadFile()
        {
            // Read failures are shown in a message box after the list and editor have already been
            // cleared.
            try
            {
                //清空数据
                listViewChapters.Clear();
                // The list and the editor are cleared before reading, so a failed read leaves them
                // empty.
                richTextBoxContent.Clear();
                richTextBoxContent.Enabled = true;
                // Loads the chapters from _path; _path and _fileName must already be set by the
                // caller.
                _umdFile.Read(_path);
                ListViewItem item;
                foreach (Chapter chapter in _umdFile.Chapters)
                {
                    // Each item's Tag holds the chapter itself, so later handlers go from an item
                    // to its chapter without a lookup.
                    item = new ListViewItem(chapter.Title);
                    item.Tag = chapter;
                    listViewChapters.Items.Add(item);
                }
                if (listViewChapters.Items.Count == 0)
                {
                    // A book without chapters leaves the editor disabled until a chapter is added.
                    _currentChapter = null;
                    richTextBoxContent.Enabled = false;
                }
                else
                {
                    // Selects the first chapter, then sets _currentChapter and the editor text
                    // directly, so the first chapter is shown and becomes the target for editor
                    // text.
                    listViewChapters.Items[0].Selected = true;
                    _currentChapter = listViewChapters.Items[0].Tag as Chapter;   //设置当前章
                    richTextBoxContent.Text = _currentChapter.Content;
                }
                Text = _fileName + " - " + InitFormTitle;
                // A freshly loaded book starts with no structural changes.
                IsModified = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 文件操作菜单中的打开操作
        /// </summary>
        private void MenuItem_OpenFile_Click(object sender, EventArgs e)
        {
            // Unsaved typing counts only while chapters exist, since an empty book has nowhere to
            // keep it. If the user answers Yes, the file is saved before the dialog opens; if they
            // answer Cancel, nothing happens.
            if (IsModified || (richTextBoxContent.Modified && listViewChapters.Items.Count > 0))
            {
                var result = MessageBox.Show("文件 " + _fileName + " 的内容已经改变。" + "\n想要保存文件吗？", "UMD编辑器提示您", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // A cancelled or failed save keeps the document.
                        if (!SaveFile())
                        {
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            // The result is ignored because the loading happens in openFileDialog_FileOk, which
            // runs only when the user confirms a file.
            openFileDialog.ShowDialog();
        }

        #region 打开文件事件相关

        //打开文件对话框open按扭事件
        private void openFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs when the user confirms the dialog. It sets the path and name that ReadFile
            // needs, and ReadFile shows any read error itself.
            _path = openFileDialog.FileName; //获取文件路径
            _fileName = Path.GetFileNameWithoutExtension(_path);
            ReadFile();           //读取内容
        }

        #endregion

        /// <summary>
        /// Opens the cover and metadata dialog on the current _umdFile.
        /// </summary>
        private void MenuItem_Cover_Click(object sender, EventArgs e)
        {
            try
            {
                FileProtertyForm fileProtertyForm = new FileProtertyForm();
                fileProtertyForm.UMDFile = _umdFile;
                if (fileProtertyForm.ShowDialog() == DialogResult.OK)  //封面编辑确定操作
                {
                    // Confirming the dialog marks the book as changed only when it already has
                    // chapters or text, so an untouched new book does not trigger the save prompt.
                    if (listViewChapters.Items.Count >= 1 || richTextBoxContent.Text.Trim().Length >= 1)
                    {
                        IsModified = true;  //编辑封面属于编辑内容
                    }
                }
                // Disposed after ShowDialog, because a form shown modally is not disposed when it
                // closes.
                fileProtertyForm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 查找和替换
        /// </summary>
        private void MenuItem_Search_Click(object sender, EventArgs e)
        {
            try
            {
                // Shown modeless with a reference to this form, so it can stay open while the user
                // keeps editing.
                FindAndReplaceForm findForm = new FindAndReplaceForm(this);
                findForm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Searches only the text now in the editor; the search itself is done by Utility.FindText.
        /// </summary>
        public void FindRichTextBoxString(string findText, RichTextBoxFinds options)
        {
            Utility.FindText(richTextBoxContent, findText, options);
        }

        /// <summary>
        /// Replaces the current selection only when it equals findText, ignoring case (for example
        /// a selection of "Abc" with find "abc"), then moves on to the next match.
        /// </summary>
        public void ReplaceRichTextBoxString(string findText, string replaceText)
        {
            if (richTextBoxContent.SelectedText.Equals(findText, StringComparison.CurrentCultureIgnoreCase))
            {
                richTextBoxContent.SelectedText = replaceText;
            }
            Utility.FindText(richTextBoxContent, findText, RichTextBoxFinds.None);
        }

        /// <summary>
        /// Replaces text in every chapter. Unsaved typing is copied into the current chapter first;
        /// otherwise reloading the editor at the end would throw that typing away.
        /// </summary>
        public void ReplaceAllForUmdChapters(string findText, string replaceText, bool isRegexMode)
        {
            int cnt = 0;

            if (_currentChapter != null && richTextBoxContent.Modified)
            {
                _currentChapter.Content = richTextBoxContent.Text;
                IsModified = true;
            }

            foreach (var chapter in _umdFile.Chapters)
            {
                if (isRegexMode)
                {
                    // The matches are counted with the same pattern and options as the replace, so
                    // cnt equals the number of replacements made.
                    var matches = Regex.Matches(chapter.Content, findText, RegexOptions.IgnoreCase);
                    cnt += matches.Count;
                    chapter.Content = Regex.Replace(chapter.Content, findText, replaceText, RegexOptions.IgnoreCase);
                }
                else
                {
                    // Plain mode uses a culture-aware, case-insensitive search. Each hit is
                    // spliced in place and the search resumes after the inserted text. Example:
                    // "abcabc", find "b", replace "X" gives "aXcabc", then "aXcaXc", count 2.
                    int startIndex = 0;
                    while (startIndex > -1)
                    {
                        startIndex = chapter.Content.IndexOf(findText, startIndex, System.StringComparison.CurrentCultureIgnoreCase);
                        if (startIndex > -1)
                        {
                            cnt++;
                            chapter.Content = string.Format("{0}{1}{2}",
                                chapter.Content.Substring(0, startIndex),
                                replaceText,
                                chapter.Content.Substring(startIndex + findText.Length));
                            // Searching resumes after the inserted text, so a replacement that
                            // contains findText (for example "a" → "aa") is not matched again.
                            startIndex += replaceText.Length;
                        }
                    }
                }
            }

            if (_currentChapter != null)
            {
                // Reloads the editor, because the current chapter's content may have changed.
                richTextBoxContent.Text = _currentChapter.Content;
            }

            // The book is marked as changed only when at least one replacement was made.
            if (cnt > 0)
            {
                IsModified = true;
                MessageBox.Show("已对整个UMD文件执行了" + cnt + "次替换！");
                return;
            }
            MessageBox.Show("未找到指定的文本！");
        }

        private void MenuItemFindChapter_Click(object sender, EventArgs e)
        {
            try
            {
                // Modeless, and given this form so that it can drive the chapter list.
                FindChapterForm findForm = new FindChapterForm(this);
                findForm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// index is 1-based: GoToChapter(3) selects Items[2]. Any index up to the chapter count
        /// passes the check. Returns false, after a message, when the index is larger than the
        /// count.
        /// </summary>
        public bool GoToChapter(int index)
        {
            // Copies unsaved typing into the chapter being left, before the selection and
            // _currentChapter change.
            if (_currentChapter != null && richTextBoxContent.Modified)
            {
                _currentChapter.Content = richTextBoxContent.Text;
                IsModified = true;
            }

            if (_umdFile.Chapters.Count >= index)
            {
                // Clears the old selection so that only the target chapter stays selected.
                foreach (ListViewItem item in listViewChapters.SelectedItems)
                {
                    item.Selected = false;
                }
                listViewChapters.Items[index - 1].Selected = true;

                var chapter = listViewChapters.Items[index - 1].Tag as Chapter;
                richTextBoxContent.Text = chapter.Content;
                _currentChapter = chapter;
                return true;
            }
            MessageBox.Show("未找到指定的章节！");
            return false;
        }

        /// <summary>
        /// Finds the next chapter whose title contains findText, ignoring case, starting after the
        /// selected item and offering to wrap around to the start.
        /// </summary>
        public void FindChapter(string findText)
        {
            if (_currentChapter != null && richTextBoxContent.Modified)
            {
                _currentChapter.Content = richTextBoxContent.Text;
                IsModified = true;
            }

            // With nothing selected the search starts at item 0 and does not skip it; with a
            // selection it starts just after that item.
            int startFromIndex = listViewChapters.SelectedItems.Count > 0 ? listViewChapters.SelectedItems[0].Index : 0;
            // When the last item is selected there is nothing after it, so the user is asked to
            // restart from the top. For example, with 5 items and item 4 selected, OK searches
            // items 0 to 4.
            if (startFromIndex == (listViewChapters.Items.Count - 1))
            {
                var dlgRet = MessageBox.Show("到达最后章节位置。" + "\n正在重新从起始位置开始搜索。", "UMD编辑器提示您", MessageBoxButtons.OKCancel);
                if (dlgRet == DialogResult.OK)
                {
                    startFromIndex = 0;
                }
                else
                {
                    return;
                }
            }
            else if (listViewChapters.SelectedItems.Count > 0)
            {
                startFromIndex++;
            }

            for (int i = startFromIndex; i < listViewChapters.Items.Count; i++)
            {
                // Matches against the item text, which is the chapter title.
                int pos = listViewChapters.Items[i].Text.IndexOf(findText, System.StringComparison.CurrentCultureIgnoreCase);
                if (pos > -1)
                {
                    foreach (ListViewItem item in listViewChapters.SelectedItems)
                    {
                        item.Selected = false;
                    }
                    listViewChapters.Items[i].Selected = true;

                    var chapter = listViewChapters.Items[i].Tag as Chapter;
                    richTextBoxContent.Text = chapter.Content;
                    _currentChapter = chapter;
                    return;
                }
            }

            // Wraps around only if the first pass did not already start at item 0. For example,
            // with item 2 selected, items 3 and 4 are searched first, then items 0 to 4.
            if(startFromIndex != 0){
                var dlgRet = MessageBox.Show("到达最后章节位置。" + "\n正在重新从起始位置开始搜索。", "UMD编辑器提示您", MessageBoxButtons.OKCancel);
                if (dlgRet == DialogResult.OK)
                {
                    // 从头开始查找
                    for (int i = 0; i < listViewChapters.Items.Count; i++)
                    {
                        int pos = listViewChapters.Items[i].Text.IndexOf(findText, System.StringComparison.CurrentCultureIgnoreCase);
                        if (pos > -1)
                        {
                            foreach (ListViewItem item in listViewChapters.SelectedItems)
                            {
                                item.Selected = false;
                            }
                            listViewChapters.Items[i].Selected = true;

                            var chapter = listViewChapters.Items[i].Tag as Chapter;
                            richTextBoxContent.Text = chapter.Content;
                            _currentChapter = chapter;
                            return;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            // Reached when neither pass found a match, including a wrap that started at item 0.
            MessageBox.Show("未找到指定的章节！");
        }
        #endregion

        #region 章节列表相关

        /// <summary>
        /// Also raised when items are deselected; it acts only when something is selected.
        /// </summary>
        private void listViewChapters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listViewChapters.SelectedIndices.Count > 0)
            {
                // The editor text must be copied into the old chapter before _currentChapter is
                // reassigned, or the typing would be lost or stored in the wrong chapter.
                if (_currentChapter != null && richTextBoxContent.Modified)
                {
                    _currentChapter.Content = richTextBoxContent.Text;
                    IsModified = true;
                }

                // With several items selected, the first one is shown in the editor.
                Chapter c = (Chapter)listViewChapters.SelectedItems[0].Tag;
                SetChapterContent(c.Content);
                _currentChapter = c;  //重设当前章节项
            }
        }

        /// <summary>
        /// Updates the chapter menu for the current selection before it opens.
        /// </summary>
        private void contextMenuChapters_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Renaming and inserting before a chapter need exactly one selected item.
            MenuItemChapterEdit.Enabled = listViewChapters.SelectedIndices.Count == 1;
            MenuItemChapterDelete.Enabled = listViewChapters.SelectedIndices.Count > 0;
            MenuItemChapterInsert.Enabled = MenuItemChapterEdit.Enabled && listViewChapters.SelectedIndices.Count == 1;
            // The move items are hidden rather than disabled at the ends. For example, with 3
            // items and item 2 selected, Move Down is hidden, which keeps the index+1 swap in
            // range.
            MenuItemMoveNext.Visible = listViewChapters.SelectedIndices.Count == 1 && listViewChapters.SelectedIndices[0] != listViewChapters.Items.Count - 1;
            MenuItemMovePrevious.Visible = listViewChapters.SelectedIndices.Count == 1 && listViewChapters.SelectedIndices[0] != 0;
            MenuItemExportToTXT.Enabled = MenuItemExportToUMD.Enabled = listViewChapters.SelectedIndices.Count > 0;
            MenuItemChooseTxtInsert.Enabled = MenuItemChapterInsert.Enabled;
        }

        /// <summary>
        /// Inserts a blank chapter before the first selected chapter. For example, with item 2
        /// selected the new chapter takes index 2 and the old one moves to 3; the new item is then
        /// selected.
        /// </summary>
        private void MenuItemChapterInsert_Click(object sender, EventArgs e)
        {
            if (listViewChapters.SelectedIndices.Count > 0)
            {
                Chapter chapter = new Chapter("新章节", string.Empty);
                ListViewItem item = new ListViewItem(chapter.Title);
                item.Tag = chapter;
                int index = listViewChapters.SelectedIndices[0];
                _umdFile.Chapters.Insert(index, chapter);
                // Copies unsaved typing into the current chapter before the list is rebuilt.
                if (_currentChapter != null && richTextBoxContent.Modified)
                {
                    _currentChapter.Content = richTextBoxContent.Text;
                }
                // Rebuilds the whole list from _umdFile.Chapters so that item indexes match
                // chapter indexes again after the insert.
                listViewChapters.Clear();
                ListViewItem itemTmp;
                foreach (Chapter c in _umdFile.Chapters)
                {
                    itemTmp = new ListViewItem(c.Title);
                    itemTmp.Tag = c;
                    listViewChapters.Items.Add(itemTmp);
                }
                // Selecting the new item loads its empty text into the editor.
                listViewChapters.Items[index].Selected = true;
                listViewChapters.EnsureVisible(index);
                IsModified = true;
            }
        }

        private void MenuItemChapterEdit_Click(object sender, EventArgs e)
        {
            if (listViewChapters.SelectedIndices.Count > 0)
            {
                // Starts in-place editing of the title; the result is handled in
                // listViewChapters_AfterLabelEdit.
                listViewChapters.SelectedItems[0].BeginEdit();
            }
        }

        private void listViewChapters_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Label is null when editing ends without a change or is cancelled.
            if (e.Label == null)  //没有改变名称
            {
                return;
            }

            if (e.Label.Length > 0) //使用改变名称
            {
                // Only the chapter title is changed here; the ListView shows the new label itself
                // unless the edit is cancelled.
                Chapter c = (Chapter)listViewChapters.Items[e.Item].Tag;
                c.Title = e.Label;
                IsModified = true;
            }
            else          //使用想清空名称
            {
                // An empty title is refused, and cancelling the edit restores the old label.
                MessageBox.Show("章节名不允许为空！");
                e.CancelEdit = true;   //取消修改操作
            }
        }

        /// <summary>
        /// Swaps the selected chapter with the next one. This relies on the context menu hiding
        /// Move Down for the last item.
        /// </summary>
        private void MenuItemMoveNext_Click(object sender, EventArgs e)
        {
            if (listViewChapters.SelectedIndices.Count > 0)
            {
                // Copies unsaved typing into the current chapter before the list is rebuilt.
                if (_currentChapter != null && richTextBoxContent.Modified)
                {
                    _currentChapter.Content = richTextBoxContent.Text;
                }
                int index = listViewChapters.SelectedIndices[0];
                Chapter c = _umdFile.Chapters[index];
                _umdFile.Chapters[index] = _umdFile.Chapters[index + 1];
                _umdFile.Chapters[index + 1] = c;
                listViewChapters.Clear();
                ListViewItem item;
                foreach (Chapter chapter in _umdFile.Chapters)
                {
                    item = new ListViewItem(chapter.Title);
                    item.Tag = chapter;
                    listViewChapters.Items.Add(item);
                }
                // Reselects the moved chapter at its new position, index + 1.
                listViewChapters.Items[index + 1].Selected = true;
                listViewChapters.EnsureVisible(index + 1);
                IsModified = true;
            }
        }

        /// <summary>
        /// Swaps the selected chapter with the previous one. This relies on the context menu hiding
        /// Move Up for the first item.
        /// </summary>
        private void MenuItemMovePrevious_Click(object sender, EventArgs e)
        {
            if (listViewChapters.SelectedIndices.Count > 0)
            {
                if (_currentChapter != null && richTextBoxContent.Modified)
                {
                    _currentChapter.Content = richTextBoxContent.Text;
                }
                int index = listViewChapters.SelectedIndices[0];
                Chapter c = _umdFile.Chapters[index];
                _umdFile.Chapters[index] = _umdFile.Chapters[index - 1];
                _umdFile.Chapters[index - 1] = c;
                listViewChapters.Clear();
                ListViewItem item;
                foreach (Chapter chapter in _umdFile.Chapters)
                {
                    item = new ListViewItem(chapter.Title);
                    item.Tag = chapter;
                    listViewChapters.Items.Add(item);
                }
                // Reselects the moved chapter at its new position, index - 1.
                listViewChapters.Items[index - 1].Selected = true;
                listViewChapters.EnsureVisible(index - 1);
                IsModified = true;
            }
        }

        /// <summary>
        /// Deletes every selected chapter from both the list and the book after the user confirms.
        /// </summary>
        private void MenuItemChapterDelete_Click(object sender, EventArgs e)
        {
            if (listViewChapters.SelectedIndices.Count > 0)
            {
                if (MessageBox.Show("你确认要删除选择的章节及其内容吗？", "删除章节", System.Windows.Forms.MessageBoxButtons.YesNo)
                     == DialogResult.Yes)
                {
                    foreach (ListViewItem item in listViewChapters.SelectedItems)
                    {
                        Chapter c = (Chapter)item.Tag;
                        listViewChapters.Items.Remove(item);
                        // Removes the chapter object itself from the book, found through the
                        // item's Tag.
                        _umdFile.Chapters.Remove(c);
                        IsModified = true;
                    }

                    // Clearing _currentChapter stops the next selection change from copying the
                    // blank editor into some chapter.
                    richTextBoxContent.Text = string.Empty;
                    _currentChapter = null;
                    // The editor is disabled again once no chapters are left.
                    if (listViewChapters.Items.Count == 0)
                    {
                        richTextBoxContent.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a blank "新章节" chapter at the end and shows it in the editor.
        /// </summary>
        private void MenuItemChapterAppend_Click(object sender, EventArgs e)
        {
            Chapter chapter = new Chapter("新章节", string.Empty);
            ListViewItem item = new ListViewItem(chapter.Title);
            item.Tag = chapter;
            listViewChapters.Items.Add(item);
            _umdFile.Chapters.Add(chapter);
            IsModified = true;
            richTextBoxContent.Enabled = true;
            // Clears the other selections so that the new item becomes the first selected item,
            // which is the one whose content the editor shows.
            foreach (ListViewItem selectedItem in listViewChapters.SelectedItems)
            {
                selectedItem.Selected = false;
            }
            listViewChapters.Items[listViewChapters.Items.Count - 1].Selected = true;
            listViewChapters.EnsureVisible(listViewChapters.Items.Count - 1);
        }

        #region 导出选择的章节
        /// <summary>
        /// Exports the selected chapters to one text file named by the user.
        /// </summary>
        private void MenuItemExportToTXT_Click(object sender, EventArgs e)
        {
            try
            {
                List<Chapter> selectedChapters = GetSelectedChapters();
                saveFileDialogExport.Filter = _txtFileFilter;
                // Suggests the current book name, or "无标题" for an unsaved book.
                saveFileDialogExport.FileName = string.IsNullOrEmpty(_fileName) ? DEFAULT_FILE_NAME : _fileName;
                if (saveFileDialogExport.ShowDialog() == DialogResult.OK)
                {
                    string exportPath = saveFileDialogExport.FileName;
                    // Forces a .txt extension. For example, "book.text" becomes "book.txt".
                    if (System.IO.Path.GetExtension(saveFileDialogExport.FileName).ToLower() != ".txt")
                    {
                        exportPath = System.IO.Path.ChangeExtension(saveFileDialogExport.FileName, ".txt");
                    }
                    ExportUmdChaptersToTxtFile(selectedChapters, exportPath);
                    MessageBox.Show("温馨提示：成功导出所选章节为txt文本文件！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies the editor text into the first selected chapter (or the focused one) whether or
        /// not it changed, then returns the selected chapters in list order.
        /// </summary>
        private List<Chapter> GetSelectedChapters()
        {
            ListViewItem item = listViewChapters.SelectedItems.Count > 0 ? listViewChapters.SelectedItems[0] : listViewChapters.FocusedItem;
            Chapter c = (Chapter)item.Tag;
            c.Content = richTextBoxContent.Text;
            var selectedChapters = new List<Chapter>();
            foreach (ListViewItem chapterItem in listViewChapters.SelectedItems)
            {
                selectedChapters.Add(chapterItem.Tag as Chapter);
            }
            return selectedChapters;
        }

        /// <summary>
        /// Exports the selected chapters as a separate UMD book; the open book is not changed.
        /// </summary>
        private void MenuItemExportToUMD_Click(object sender, EventArgs e)
        {
            try
            {
                List<Chapter> selectedChapters = GetSelectedChapters();
                saveFileDialogExport.Filter = _umdFileFilter;
                saveFileDialogExport.FileName = string.Empty;
                if (saveFileDialogExport.ShowDialog() == DialogResult.OK)
                {
                    string exportPath = saveFileDialogExport.FileName;
                    // Forces a .umd extension, in the same way as the TXT export.
                    if (System.IO.Path.GetExtension(saveFileDialogExport.FileName).ToLower() != ".umd")
                    {
                        exportPath = System.IO.Path.ChangeExtension(saveFileDialogExport.FileName, ".umd");
                    }
                    ExportChaptersToUmdFile(selectedChapters, exportPath);
                    MessageBox.Show("温馨提示：成功导出所选章节为umd文件！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #endregion

        #region 文件操作菜单和工具栏按钮事件

        /// <summary>
        /// 文件——新建
        /// </summary>
        private void MenuItem_New_Click(object sender, EventArgs e)
        {
            // After the save prompt, resets the form to an empty, unsaved book with the editor
            // disabled.
            if (IsModified || (richTextBoxContent.Modified && listViewChapters.Items.Count > 0))
            {
                var result = MessageBox.Show("文件 " + _fileName + " 的内容已经改变。" + "\n想要保存文件吗？", "UMD编辑器提示您", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // A cancelled or failed save keeps the document.
                        if (!SaveFile())
                        {
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            IsModified = false;
            listViewChapters.Clear();
            richTextBoxContent.Clear();
            richTextBoxContent.Enabled = false;
            _currentChapter = null;
            _fileName = string.Empty;
            _path = string.Empty;
            // A new UMDFile replaces the old one, so no chapters or metadata carry over.
            _umdFile = new UMDFile();
            Text = DEFAULT_FILE_NAME + " - " + InitFormTitle;
        }

        /// <summary>保存当前文件</summary>
        private bool SaveFile()
        {
            // Copies the editor text into the selected or focused chapter so that the saved file
            // includes typing not yet copied back.
            if (_currentChapter != null)  //当前文本框内容也要保存
            {
                ListViewItem item = listViewChapters.SelectedItems.Count > 0 ? listViewChapters.SelectedItems[0] : listViewChapters.FocusedItem;
                if (item != null)
                {
                    Chapter c = (Chapter)item.Tag;
                    c.Content = richTextBoxContent.Text;
                }
            }

            // An unsaved book needs a path first; saveFileDialog_FileOk sets _path and _fileName
            // before ShowDialog returns.
            if (_path.Length == 0)
            {
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    // Returns false only when the dialog is cancelled; errors from Save are thrown
                    // to the caller, and every caller catches them.
                    return false;
                }
                Text = _fileName + " - " + InitFormTitle;
            }

            _umdFile.Save(_path, true);
            IsModified = false;
            // Clears both flags after a successful write so that the save prompt stops appearing.
            richTextBoxContent.Modified = false;
            return true;
        }

        /// <summary>
        /// 文件——>保存
        /// </summary>
        private void MenuItem_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving is refused when the book has no chapters and the editor has no text.
                if (listViewChapters.Items.Count < 1 && richTextBoxContent.Text.Trim().Length < 1)
                {
                    MessageBox.Show("温馨提示：请确认有文件内容再使用保存功能！");
                    return;
                }
                if (SaveFile())
                {
                    MessageBox.Show("已保存完毕！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 文件——>退出
        /// </summary>
        private void MenuItem_Exit_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing on open forms, so the save prompt in
            // UMDEditorMain_FormClosing still runs.
            Application.Exit();
        }

        //判断是否保存文件
        private void UMDEditorMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same check as for New and Open. Cancelling the prompt, cancelling the save dialog or
            // a failed save all keep the window open.
            if (IsModified || (richTextBoxContent.Modified && listViewChapters.Items.Count > 0))
            {
                var result = MessageBox.Show("文件 " + _fileName + " 的内容已经改变。" + "\n想要保存文件吗？", "UMD编辑器提示您", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // If the user cancels the save dialog or the save fails, the window stays
                        // open.
                        e.Cancel = !SaveFile();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        e.Cancel = true;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        //鼠标另存为对话框save按钮事件
        private void saveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs before the save dialog closes and sets the path that SaveFile writes to.
            _path = saveFileDialog.FileName;  //获取保存文件路径
            // Forces a .umd extension. For example, "novel.txt" becomes "novel.umd", and the book
            // title defaults to "novel".
            if (System.IO.Path.GetExtension(saveFileDialog.FileName).ToLower() != ".umd")
            {
                _path = System.IO.Path.ChangeExtension(saveFileDialog.FileName, ".umd");
            }
            _fileName = Path.GetFileNameWithoutExtension(_path);
            _umdFile.Title = string.IsNullOrEmpty(_umdFile.Title) ? _fileName : _umdFile.Title;
            // A missing author is filled in with the Windows user name.
            _umdFile.Author = string.IsNullOrEmpty(_umdFile.Author) ? Environment.UserName : _umdFile.Author;
        }

        private void MenuItem_About_Click(object sender, EventArgs e)
        {
            var about = new AboutBox();
            about.ShowDialog();
            // Disposed after ShowDialog, because a form shown modally is not disposed when it
            // closes.
            about.Dispose();
        }

        private void toolStripButtonBatch_Click(object sender, EventArgs e)
        {
            try
            {
                BatchConvertForm batchForm = new BatchConvertForm();
                // Opened modeless, so that conversions can run beside the editor.
                batchForm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region txt文件导出成txt

        //导出成txt文件
        private void toolStripButtonExportToTxt_Click(object sender, System.EventArgs e)
        {
            // Exports the whole book, in chapter order, as one text file.
            try
            {
                if (listViewChapters.Items.Count < 1 && richTextBoxContent.Text.Trim().Length < 1)
                {
                    MessageBox.Show("温馨提示：请确认有文件内容再使用导出功能！");
                    return;
                }
                // Copies the editor text into the selected chapter first, so the export includes
                // unsaved typing.
                if (_currentChapter != null)  //当前文本框内容也要保存
                {
                    ListViewItem item = listViewChapters.SelectedItems.Count > 0 ? listViewChapters.SelectedItems[0] : listViewChapters.FocusedItem;
                    if (item != null)
                    {
                        Chapter c = (Chapter)item.Tag;
                        c.Content = richTextBoxContent.Text;
                    }
                }
                saveFileDialogExport.Filter = _txtFileFilter;
                saveFileDialogExport.FileName = string.IsNullOrEmpty(_fileName) ? DEFAULT_FILE_NAME : _fileName;
                if (saveFileDialogExport.ShowDialog() == DialogResult.OK)
                {
                    string exportPath = saveFileDialogExport.FileName;
                    if (System.IO.Path.GetExtension(saveFileDialogExport.FileName).ToLower() != ".txt")
                    {
                        exportPath = System.IO.Path.ChangeExtension(saveFileDialogExport.FileName, ".txt");
                    }
                    ExportUmdChaptersToTxtFile(_umdFile.Chapters.ToList(), exportPath);
                    MessageBox.Show("成功导出为txt文本文件！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes each chapter as its title, a line break, its content and a line break.
        /// </summary>
        protected void ExportUmdChaptersToTxtFile(IList<Chapter> chapters, string exportPath)
        {
            var contentSB = new System.Text.StringBuilder();
            foreach (var chapter in chapters)
            {
                contentSB.Append(chapter.Title).Append(Environment.NewLine).Append(chapter.Content).Append(Environment.NewLine);
            }
            
            using (StreamWriter sw = new StreamWriter(exportPath))
            {
                // Chapter text keeps line breaks as bare "\n" (GetTxtContent stores them that
                // way), and this replace turns each "\n" into Environment.NewLine. StreamWriter
                // with no encoding given writes UTF-8.
                sw.Write(contentSB.Replace("\n", Environment.NewLine));
                sw.Flush();
            }
        }

        /// <summary>
        /// Builds a new book from copies of the given chapters, so it shares no Chapter objects
        /// with the open book. chapters must not be empty, because chapters[0] supplies the title
        /// when the open book has none.
        /// </summary>
        protected void ExportChaptersToUmdFile(IList<Chapter> chapters, string exportPath)
        {
            var umdFile = new UMDFile();
            umdFile.Title = string.IsNullOrEmpty(_umdFile.Title) ? chapters[0].Title : _umdFile.Title;
            // The author is always the Windows user name, not the open book's author.
            umdFile.Author = Environment.UserName;
            foreach (var chapter in chapters)
            {
                umdFile.Chapters.Add(new Chapter(chapter.Title, chapter.Content));
            }
            umdFile.Save(exportPath, true);
        }

        #endregion

        #region 内容编辑区相关

        #region 将txt文件插入到指定章节前/后

        //插入
        private void MenuItemChooseTxtInsert_Click(object sender, System.EventArgs e)
        {
            // Inserts a chapter made from a text file before the selected chapter; the file name
            // without extension becomes the title.
            try
            {
                if (listViewChapters.SelectedIndices.Count > 0)
                {
                    if (openFileDialogTxt.ShowDialog() == DialogResult.OK)
                    {
                        string txtContent = GetTxtContent(openFileDialogTxt.FileName);
                        string txtFileName = Path.GetFileNameWithoutExtension(openFileDialogTxt.FileName);
                        Chapter chapter = new Chapter(txtFileName, txtContent);
                        ListViewItem item = new ListViewItem(chapter.Title);
                        item.Tag = chapter;
                        int index = listViewChapters.SelectedIndices[0];
                        _umdFile.Chapters.Insert(index, chapter);
                        // Copies unsaved typing into the current chapter before the list is
                        // rebuilt.
                        if (_currentChapter != null && richTextBoxContent.Modified)
                        {
                            _currentChapter.Content = richTextBoxContent.Text;
                        }

                        // Rebuilds the whole list so that item indexes match chapter indexes after
                        // the insert, then selects the new chapter.
                        listViewChapters.Clear();
                        ListViewItem itemTmp;
                        foreach (Chapter c in _umdFile.Chapters)
                        {
                            itemTmp = new ListViewItem(c.Title);
                            itemTmp.Tag = c;
                            listViewChapters.Items.Add(itemTmp);
                        }
                        listViewChapters.Items[index].Selected = true;
                        listViewChapters.EnsureVisible(index);
                        IsModified = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //追加
        private void MenuItemChooseTxtAppend_Click(object sender, System.EventArgs e)
        {
            try
            {

                // Adds a chapter made from a text file at the end and shows it. It works with no
                // selection and enables the editor.
                if (openFileDialogTxt.ShowDialog() == DialogResult.OK)
                {
                    string txtContent = GetTxtContent(openFileDialogTxt.FileName);
                    string txtFileName = Path.GetFileNameWithoutExtension(openFileDialogTxt.FileName);

                    Chapter chapter = new Chapter(txtFileName, txtContent);
                    ListViewItem item = new ListViewItem(chapter.Title);
                    item.Tag = chapter;
                    listViewChapters.Items.Add(item);
                    _umdFile.Chapters.Add(chapter);
                    IsModified = true;
                    richTextBoxContent.Enabled = true;
                    // Clears the other selections so that the editor shows the new chapter.
                    foreach (ListViewItem selectedItem in listViewChapters.SelectedItems)
                    {
                        selectedItem.Selected = false;
                    }
                    listViewChapters.Items[listViewChapters.Items.Count - 1].Selected = true;
                    listViewChapters.EnsureVisible(listViewChapters.Items.Count - 1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        //快速转成umd文件
        private void toolButtonTxtToUmd_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Converts a text file to a UMD file without opening it in the editor.
                if (openFileDialogTxt.ShowDialog() == DialogResult.OK)
                {
                    if (TxtToUmd(openFileDialogTxt.FileName))
                    {
                        MessageBox.Show("温馨提示：选择的txt文件已成功转成umd文件！");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes the text file as a one-chapter book next to it. For example, "C:\books\a.txt"
        /// becomes "C:\books\a.umd" with title and chapter "a". It always returns true; failures
        /// come back as exceptions.
        /// </summary>
        public bool TxtToUmd(string txtFilePath)
        {
            string umdName = Path.GetFileNameWithoutExtension(txtFilePath);

            string umdPath = Path.GetDirectoryName(txtFilePath);
            string txtContent = GetTxtContent(txtFilePath);
            UMDFile umd = new UMDFile();
            umd.Title = umdName;                //书名名称
            umd.Author = Environment.UserName;  //姓名作者
            Chapter chapter = new Chapter(umdName, txtContent);
            umd.Chapters.Add(chapter);
            umd.Save(umdPath + "\\" + umdName + ".umd", true);
            return true;
        }

        /// <summary>
        /// 获取txt文件内容信息
        /// </summary>
        public string GetTxtContent(string txtFilePath)
        {
            // Encoding.Default is the system ANSI code page on .NET Framework, so text files are
            // read in that encoding.
            StreamReader sr = new StreamReader(txtFilePath, System.Text.Encoding.Default);  //使用支持非ANSI的文件的显示方式
            string content = sr.ReadToEnd();
            sr.Close();
            var contentSb = new StringBuilder(content);
            // Windows line breaks become bare "\n". For example, "a\r\nb" becomes "a\nb".
            contentSb = contentSb.Replace(Environment.NewLine, "\n");
            return contentSb.ToString();
        }

        //选择TXT文件插入到编辑区
        private void toolStripButtonSelectTxtToEditor_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Text cannot be inserted while the editor is disabled, which means there is no
                // chapter to hold it.
                if (!richTextBoxContent.Enabled)
                {
                    MessageBox.Show("温馨提示：操作失败！" + "当前编辑区为不可用状态！" + Environment.NewLine + "您可能要先新建一个章节！");
                    return;
                }
                if (openFileDialogTxt.ShowDialog() == DialogResult.OK)
                {
                    string txtContent = GetTxtContent(openFileDialogTxt.FileName);
                    // Appends the file's text at the end of the editor after a line break; the
                    // current chapter gets it when the editor is next copied back.
                    this.richTextBoxContent.AppendText("\n" + txtContent);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 编辑相关菜单事件

        /// <summary>
        /// Opens the font dialog with the editor's current font and color, applies the choice, and
        /// stores it in Config for InitEditorFont.
        /// </summary>
        private void MenuItemFont_Click(object sender, EventArgs e)
        {
            try
            {
                fontDialog.Font = richTextBoxContent.Font;
                fontDialog.Color = richTextBoxContent.ForeColor;
                if (fontDialog.ShowDialog() == DialogResult.OK)
                {
                    // The edit flag is restored after the font change, so restyling is not counted
                    // as a change to the text.
                    bool isModified = richTextBoxContent.Modified;
                    richTextBoxContent.Font = fontDialog.Font;
                    richTextBoxContent.ForeColor = fontDialog.Color;
                    //保存字体设置
                    Config.Font.FamilyName = fontDialog.Font.FontFamily.Name;
                    Config.Font.EmSize = fontDialog.Font.Size;
                    Config.Font.Style = fontDialog.Font.Style;
                    Config.Font.GdiCharSet = fontDialog.Font.GdiCharSet;
                    Config.Font.GdiVerticalFont = fontDialog.Font.GdiVerticalFont;
                    Config.Font.GraphicsUnit = fontDialog.Font.Unit;
                    // The color is stored as the decimal string of its ARGB value, which
                    // InitEditorFont parses back.
                    Config.FontColor = fontDialog.Color.ToArgb().ToString();
                    richTextBoxContent.Modified = isModified;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MenuItemBatchEditChapterName_Click(object sender, EventArgs e)
        {
            try
            {
                if (_umdFile.Chapters.Count == 0)
                {
                    MessageBox.Show("当前没有章节！");
                    return;
                }

                // Opened modally with this form and the current chapter titles.
                BatchEditChapterTitleForm batchForm = new BatchEditChapterTitleForm(this, _umdFile.Chapters.ChapterTitles);
                batchForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes titles[i] to chapter i and to list item i, so the list and the book must be in
        /// the same order. titles must not be longer than the chapter count.
        /// </summary>
        public void SaveBatchEditChapterNames(List<string> titles, bool isTitleModified)
        {
            for (int i = 0; i < titles.Count; i++)
            {
                _umdFile.Chapters[i].Title = titles[i];
                listViewChapters.Items[i].Text = titles[i];
            }

            // The book is marked as changed only when the caller reports a real change.
            if (isTitleModified)
            {
                IsModified = true;
            }
        }
        #endregion

        #region 文件拖放打开、转换操作

        //拖放进入窗口时事件
        private void UMDEditorMain_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts only file drops, and shows the link cursor for them.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link; //允许拖动
            }
            else
            {
                e.Effect = DragDropEffects.None;//禁止拖动
            }
        }

        //拖放离开窗口时事件
        private void UMDEditorMain_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only the first dropped file is used.
                string fileRootName = ((System.Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
                if (File.Exists(fileRootName))
                {
                    string ext = System.IO.Path.GetExtension(fileRootName).ToLower();
                    if (ext == ".txt")
                    {
                        // A .txt file is converted to a .umd file beside it after the user
                        // confirms; the open book is not changed.
                        if (DialogResult.Yes == MessageBox.Show("你确认要把该文件生成为umd格式的文件吗？", "UMD编辑器提示您", MessageBoxButtons.YesNo))
                        {
                            if(TxtToUmd(fileRootName)){
                                MessageBox.Show("温馨提示：选择的txt文件已成功转成umd文件！");
                            }
                        }
                    }
                    else if (ext == ".umd")
                    {
                        // A .umd file replaces the open book, after the same save prompt as Open.
                        if (IsModified || (richTextBoxContent.Modified && listViewChapters.Items.Count > 0))
                        {
                            var result = MessageBox.Show("文件 " + _fileName + " 的内容已经改变。" + "\n想要保存文件吗？", "UMD编辑器提示您", MessageBoxButtons.YesNoCancel);
                            if (result == DialogResult.Yes)
                            {
                                if (!SaveFile())
                                {
                                    e.Effect = DragDropEffects.None;
                                    return;
                                }
                            }
                            else if (result == DialogResult.Cancel)
                            {
                                e.Effect = DragDropEffects.None;
                                return;
                            }
                        }

                        _path = fileRootName; //拖动的文件路径
                        _fileName = Path.GetFileNameWithoutExtension(_path);
                        ReadFile();           //读取内容
                    }
                    else
                    {
                        MessageBox.Show("温馨提示：编辑器不支持该文件格式！");
                    }
                }
                // No effect is reported back to the drag source, so dropped files are never moved
                // or deleted.
                e.Effect = DragDropEffects.None;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 注册UMD关联

        #region 关联文件

        /// <summary>
        /// Registers this executable as the handler for .umd files under HKEY_CLASSES_ROOT. It
        /// deletes any existing ProgID tree, recreates the open command and icon, points ".umd" at
        /// the ProgID, then notifies the shell. Errors thrown here reach RunWorkerCompleted.
        /// </summary>
        private void LinkWithExtension()
        {
            var mainPath = System.Windows.Forms.Application.ExecutablePath;
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(KEYNAME, true);
            if (key != null)
            {
                // Deleting the old tree first removes any stale subkeys before the new ones are
                // written.
                Registry.ClassesRoot.DeleteSubKeyTree(KEYNAME);
            }

            key = Registry.ClassesRoot.CreateSubKey(KEYNAME);
            key.SetValue("", KEYVALUE);
            key = key.CreateSubKey("shell");
            key = key.CreateSubKey("open");
            key = key.CreateSubKey("command");
            // The shell replaces "%1" with the path of the file being opened. Both paths are quoted
            // so that paths with spaces stay one argument.
            key.SetValue("", "\"" + mainPath + "\" \"%1\"");

            key = Registry.ClassesRoot.OpenSubKey(KEYNAME, true);
            key = key.CreateSubKey("DefaultIcon");
            // The icon is taken from the executable itself.
            key.SetValue("", mainPath);

            // Both branches set ".umd" to point at KEYNAME; they differ only in whether the key
            // already exists.
            if (Registry.ClassesRoot.OpenSubKey(".umd") == null)
            {
                key = Registry.ClassesRoot.CreateSubKey(".umd");
                key.SetValue("", KEYNAME);
            }
            else
            {
                key = Registry.ClassesRoot.OpenSubKey(".umd", true);
                key.SetValue("", KEYNAME);
            }

            SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_FLUSH, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Runs CheckIsRegistered and, if needed, LinkWithExtension on a background thread.
        /// </summary>
        private void BeginCheckIsRegistered()
        {
            if (_inCheckIsRegistered)
            {
                return;
            }

            BackgroundWorker bw = new BackgroundWorker();

            // If the check fails, the association is written from scratch.
            bw.DoWork += (s, e) =>
            {
                if (!CheckIsRegistered())
                {
                    LinkWithExtension();
                }
            };
            // Runs on the UI thread when the worker is started from it, so the message box is safe
            // to show there. Exceptions from DoWork arrive here as e.Error.
            bw.RunWorkerCompleted += (s, e) =>
            {
                _inCheckIsRegistered = false;
                if (e.Error != null)
                {
                    string msg = e.Error.Message;
                    MessageBox.Show(msg);
                }
            };

            // The flag is set before the worker starts, so a second call made meanwhile returns at
            // the top.
            _inCheckIsRegistered = true;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Returns false when the ".umd" key or the ProgID key is missing, which makes the caller
        /// re-register. When both exist, it fixes the open command and adds a missing DefaultIcon,
        /// for example after the executable has moved, and returns true.
        /// </summary>
        private bool CheckIsRegistered()
        {
            RegistryKey umdkey = Registry.ClassesRoot.OpenSubKey(".umd");
            RegistryKey umdEditorKey = Registry.ClassesRoot.OpenSubKey(KEYNAME);
            bool hasChanged = false;

            if (umdkey != null && umdEditorKey != null)
            {
                // Assumes the ProgID key already has the shell\open\command path that
                // LinkWithExtension creates.
                RegistryKey subKey = umdEditorKey.OpenSubKey("shell", true).OpenSubKey("open", true).OpenSubKey("command", true);
                // Compared with exactly "\"<exe path>\" \"%1\"", the form LinkWithExtension writes.
                string command = "\"" + Application.ExecutablePath + "\" \"%1\"";
                if (subKey.GetValue("").ToString() != command)
                {
                    subKey.SetValue("", command);
                    hasChanged = true;
                }

                subKey = umdEditorKey.OpenSubKey("DefaultIcon", true);

                if (subKey == null)
                {
                    subKey = Registry.ClassesRoot.OpenSubKey(KEYNAME, true).CreateSubKey("DefaultIcon");
                    subKey.SetValue("", Application.ExecutablePath);
                    hasChanged = true;
                }

                // The shell is notified only if a value was rewritten.
                if (hasChanged)
                {
                    SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_FLUSH, IntPtr.Zero, IntPtr.Zero);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #endregion

        #region 改变皮肤颜色菜单

        /// <summary>
        /// Activates the skin engine, loads "&lt;exe folder&gt;\Skins\&lt;name&gt;.ssk", and
        /// records the name for InitSkin on the next start.
        /// </summary>
        private void SetSkin(string skinName)
        {
            skinEngine.Active = true;
            skinEngine.SkinFile = _currentFolder + "\\Skins\\" + skinName + ".ssk";
            // 记录最后一次使用的皮肤
            Config.LastUsedSkin = skinName;
        }

        private void MenuItem_Skin_MacOS_Click(object sender, EventArgs e)
        {
            try
            {
                // The names passed here must match the cases in CheckUsedSkinMenuItem, or the menu
                // will not show the skin as checked after a restart.
                SetSkin("MacOS");
                CheckSelectedSkin(MenuItem_Skin_MacOS.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MenuItem_Skin_OCyan_Click(object sender, EventArgs e)
        {
            try
            {
                SetSkin("OneCyan");
                CheckSelectedSkin(MenuItem_Skin_OCyan.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MenuItem_Skin_Page1_Click(object sender, EventArgs e)
        {
            try
            {
                SetSkin("PageColor1");
                CheckSelectedSkin(MenuItem_Skin_Page1.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MenuItem_Skin_VistaG_Click(object sender, EventArgs e)
        {
            try
            {
                SetSkin("vistaGreen");
                CheckSelectedSkin(MenuItem_Skin_VistaG.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MenuItem_Skin_Wave1_Click(object sender, EventArgs e)
        {
            try
            {
                SetSkin("WaveColor1");
                CheckSelectedSkin(MenuItem_Skin_Wave1.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Turns the skin engine off instead of loading a file; "SystemDefault" is the name
        /// InitSkin checks for.
        /// </summary>
        private void MenuItem_Skin_SystemDefault_Click(object sender, EventArgs e)
        {
            try
            {
                Config.LastUsedSkin = "SystemDefault";
                skinEngine.Active = false;
                CheckSelectedSkin(MenuItem_Skin_SystemDefault.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // 让选中的一次项选中
        private void CheckSelectedSkin(string itemName)
        {
            // Leaves exactly the item with the given Name checked. The cast works because the skin
            // menu contains only menu items and no separators.
            foreach (ToolStripMenuItem menuItem in MenuItem_Skin.DropDownItems)
            {
                menuItem.Checked = menuItem.Name == itemName;
            }
        }

        #endregion

        #region 撤销、复制、粘贴等操作

        /// <summary>
        /// SourceControl is the control the menu was opened on, which is richTextBoxContent. It is
        /// focused first so the command applies to it.
        /// </summary>
        private void 复制ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = (RichTextBox)this.contextMenuContent.SourceControl;
            rtb.Copy();
        }

        private void 粘贴ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = (RichTextBox)this.contextMenuContent.SourceControl;
            rtb.Paste();
        }

        private void 剪切ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = (RichTextBox)this.contextMenuContent.SourceControl;
            rtb.Cut();
        }

        private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = (RichTextBox)this.contextMenuContent.SourceControl;
            // Replacing the selection with an empty string deletes it without using the clipboard.
            rtb.SelectedText = "";
        }

        private void 全选ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = (RichTextBox)this.contextMenuContent.SourceControl;
            rtb.SelectAll();
        }

        private void 撤销ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.contextMenuContent.SourceControl.Select();
            RichTextBox rtb = (RichTextBox)this.contextMenuContent.SourceControl;
            rtb.Undo();
        }

        #endregion

        #region 内容编辑区快捷菜单事件

        /// <summary>
        /// Chapters.IndexOf is 0-based and GoToChapter is 1-based, so passing the current index
        /// opens the previous chapter. For example, index 3 leads to GoToChapter(3), which is
        /// Items[2].
        /// </summary>
        private void 上一章ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentChapter != null)
            {
                int index = _umdFile.Chapters.IndexOf(_currentChapter);
                if (index - 1 >= 0)
                {
                    GoToChapter(index);
                }
            }
        }

        private void 下一章ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentChapter != null)
            {
                int index = _umdFile.Chapters.IndexOf(_currentChapter);
                // index + 2 is the 1-based number of the next chapter. For example, index 0 leads
                // to GoToChapter(2), which is Items[1].
                if (index + 1 <= this.ChapterCount - 1)
                {
                    GoToChapter(index + 2);
                }
            }
        }

        //更改快捷菜单选项可用项
        private void contextMenuContent_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Copy, cut and delete need selected text; undo needs something to undo.
            var contextMenuItemFlag = (this.contextMenuContent.SourceControl as RichTextBox).SelectionLength > 0;
            this.复制ToolStripMenuItem.Enabled = contextMenuItemFlag;
            this.剪切ToolStripMenuItem.Enabled = contextMenuItemFlag;
            this.删除ToolStripMenuItem.Enabled = contextMenuItemFlag;
            this.撤销ToolStripMenuItem.Enabled = (this.contextMenuContent.SourceControl as RichTextBox).CanUndo;

            bool hasNextChapterFlag = false;
            bool hasPreviousChapterFlag = false;
            if (_currentChapter != null)
            {
                int index = _umdFile.Chapters.IndexOf(_currentChapter);
                // Navigation is disabled at either end of the book. For example, a book with one
                // chapter (index 0) disables both items.
                hasNextChapterFlag = index + 1 != this.ChapterCount;
                hasPreviousChapterFlag = index != 0;
            }
            this.上一章ToolStripMenuItem.Enabled = hasPreviousChapterFlag;
            this.下一章ToolStripMenuItem.Enabled = hasNextChapterFlag;
        }
        #endregion

        #region 章节列表拖动事件
        /// <summary>拖动事件：四个拖动事件作用是实现拖放的基础...先有拖还有放</summary>
        private void listViewChapters_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // 参数是拖动的集合
            this.listViewChapters.DoDragDrop(this.listViewChapters.SelectedItems, DragDropEffects.Move);
        }

        //事件2 拖动进入
        private void listViewChapters_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Every drag over the list shows the move cursor, including files from outside;
            // DragDrop ignores drops that are not chapter items.
            e.Effect = DragDropEffects.Move;  //这是动作形状
        }

        //事件3 拖动经过
        private void listViewChapters_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            //获取可以被拖到目标位置的对象。 
            ListView.SelectedListViewItemCollection SourceItems =
               (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));
            // e.X and e.Y are screen coordinates, so they are converted to the list's client
            // coordinates.
            Point p = new Point(e.X, e.Y);
            Point CP = listViewChapters.PointToClient(p);  //获取位置点
            //到达控件顶部时向上滚动 ListView   
            if (CP.Y <= listViewChapters.Font.Height / 2)
            {
                this.mintScrollDirection = SB_LINEUP;  //定义向上滚动
                tmrLVScroll.Enabled = true;          //开启计时器控制滚动时间
            }
            //到达控件底部时向下滚动 ListView 
            else if (CP.Y >= listViewChapters.ClientSize.Height - listViewChapters.Font.Height / 2)
            {
                this.mintScrollDirection = SB_LINEDOWN;  //定义向下滚动
                tmrLVScroll.Enabled = true;          //开启计时器控制滚动时间
            }
            else
            {
                tmrLVScroll.Enabled = false;
            }
            p = new Point(e.X, e.Y);
            CP = listViewChapters.PointToClient(p);
            // The item under the pointer becomes the drop target.
            ListViewItem DesItem = listViewChapters.GetItemAt(CP.X, CP.Y);
            // Deselects the previous target when the pointer leaves it, so only one target is
            // highlighted at a time.
            if (_dropTargetItem != null)
            {
                if (_dropTargetItem != DesItem)
                {
                    _dropTargetItem.Selected = false;
                }
            }
            if (DesItem != null)
            {
                // Dragged items are never used as the highlight, so they stay selected. A file
                // dragged from outside carries no items and highlights nothing.
                if (SourceItems != null && !SourceItems.Contains(DesItem))
                {
                    DesItem.Selected = true;
                    _dropTargetItem = DesItem;
                }
            }
        }

        //事件4 拖动放下
        private void listViewChapters_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            ListView.SelectedListViewItemCollection SourceItems =
               (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));
            Point p = new Point(e.X, e.Y);
            Point CP = listViewChapters.PointToClient(p);  //获取重点位置
            ListViewItem DesItem = listViewChapters.GetItemAt(CP.X, CP.Y);  //获取重点项
            // The drop ends the drag, so the list stops scrolling.
            tmrLVScroll.Enabled = false;
            // A drop on empty space, or of files from outside, changes nothing.
            if (DesItem == null || SourceItems == null)
            {
                return;
            }
            foreach (ListViewItem item in SourceItems)
            {
                // Moves each dragged chapter, one at a time, to the index the target has at that
                // moment, so the target's position is looked up again for every item.
                _umdFile.Chapters.Move(_umdFile.Chapters.IndexOf(item.Tag as Chapter), _umdFile.Chapters.IndexOf(DesItem.Tag as Chapter));
            }
            //先恢复
            List<int> selectedChapterIndexs = new List<int>();
            foreach (ListViewItem item in SourceItems)
            {
                selectedChapterIndexs.Add(_umdFile.Chapters.IndexOf(item.Tag as Chapter));
            }
            selectedChapterIndexs.Add(_umdFile.Chapters.IndexOf(DesItem.Tag as Chapter));
            //重新装载所有章节
            listViewChapters.Clear();
            ListViewItem itemTmp;
            foreach (Chapter c in _umdFile.Chapters)
            {
                itemTmp = new ListViewItem(c.Title);
                itemTmp.Tag = c;
                listViewChapters.Items.Add(itemTmp);
            }
            foreach (int i in selectedChapterIndexs)
            {
                listViewChapters.Items[i].Selected = true;
            }
            // The target was selected only as a highlight, so it is deselected, leaving just the
            // dragged chapters selected.
            listViewChapters.Items[selectedChapterIndexs[selectedChapterIndexs.Count - 1]].Selected = false;
            listViewChapters.EnsureVisible(selectedChapterIndexs[selectedChapterIndexs.Count - 1]);
            // Reordering chapters counts as a structural change.
            IsModified = true;
        }

        /// <summary>
        /// 时间触发滚动条滚动
        /// </summary>
        private void tmrLVScroll_Tick(object sender, EventArgs e)
        {
            // Each tick, at the Timer's default 100 ms unless set elsewhere, scrolls the list one
            // line in the direction DragOver chose.
            SendMessage(listViewChapters.Handle, WM_VSCROLL, (IntPtr)mintScrollDirection, IntPtr.Zero);  //向上或向下滚动
        }
        #endregion

        private void SetChapterContent(string content)
        {
            // Loads chapter text into the editor through Utility.SetRichTextBoxContent.
            Utility.SetRichTextBoxContent(richTextBoxContent, content);
        }
    }
}
