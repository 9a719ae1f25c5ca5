namespace UMD编辑器
{
    partial class UMDEditorMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UMDEditorMain));
            this.menuStripMian = new System.Windows.Forms.MenuStrip();
            this.MenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_New = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_OpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Property = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Search = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemFindChapter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBatchEditChapterName = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Cover = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemFont = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Skin = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Skin_SystemDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Skin_MacOS = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Skin_OCyan = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Skin_Page1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Skin_VistaG = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Skin_Wave1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSelectTxtToEditor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonExportToTxt = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonTxtToUmd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBatch = new System.Windows.Forms.ToolStripButton();
            this.listViewChapters = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuChapters = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemChapterInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemChooseTxtInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemChapterAppend = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemChooseTxtAppend = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemChapterEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemChapterDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMovePrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMoveNext = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemExportToTXT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemExportToUMD = new System.Windows.Forms.ToolStripMenuItem();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.contextMenuContent = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.剪切ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogTxt = new System.Windows.Forms.OpenFileDialog();
            this.tmrLVScroll = new System.Windows.Forms.Timer(this.components);
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.上一章ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.下一章ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMian.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuChapters.SuspendLayout();
            this.contextMenuContent.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMian
            // 
            this.menuStripMian.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_File,
            this.MenuItem_Property,
            this.MenuItem_Skin,
            this.MenuItem_Help});
            this.menuStripMian.Location = new System.Drawing.Point(0, 0);
            this.menuStripMian.Name = "menuStripMian";
            this.menuStripMian.Size = new System.Drawing.Size(755, 24);
            this.menuStripMian.TabIndex = 1;
            this.menuStripMian.Text = "menuStripMain";
            // 
            // MenuItem_File
            // 
            this.MenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_New,
            this.MenuItem_OpenFile,
            this.MenuItem_Save,
            this.toolStripSeparator1,
            this.MenuItem_Exit});
            this.MenuItem_File.Name = "MenuItem_File";
            this.MenuItem_File.Size = new System.Drawing.Size(43, 20);
            this.MenuItem_File.Text = "文件";
            // 
            // MenuItem_New
            // 
            this.MenuItem_New.Name = "MenuItem_New";
            this.MenuItem_New.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.MenuItem_New.Size = new System.Drawing.Size(192, 22);
            this.MenuItem_New.Text = "新建UMD文件";
            this.MenuItem_New.Click += new System.EventHandler(this.MenuItem_New_Click);
            // 
            // MenuItem_OpenFile
            // 
            this.MenuItem_OpenFile.Name = "MenuItem_OpenFile";
            this.MenuItem_OpenFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.MenuItem_OpenFile.Size = new System.Drawing.Size(192, 22);
            this.MenuItem_OpenFile.Text = "打开UMD文件";
            this.MenuItem_OpenFile.Click += new System.EventHandler(this.MenuItem_OpenFile_Click);
            // 
            // MenuItem_Save
            // 
            this.MenuItem_Save.Name = "MenuItem_Save";
            this.MenuItem_Save.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.MenuItem_Save.Size = new System.Drawing.Size(192, 22);
            this.MenuItem_Save.Text = "保存当前文件";
            this.MenuItem_Save.Click += new System.EventHandler(this.MenuItem_Save_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(189, 6);
            // 
            // MenuItem_Exit
            // 
            this.MenuItem_Exit.Name = "MenuItem_Exit";
            this.MenuItem_Exit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.MenuItem_Exit.Size = new System.Drawing.Size(192, 22);
            this.MenuItem_Exit.Text = "退出";
            this.MenuItem_Exit.Click += new System.EventHandler(this.MenuItem_Exit_Click);
            // 
            // MenuItem_Property
            // 
            this.MenuItem_Property.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Search,
            this.MenuItemFindChapter,
            this.MenuItemBatchEditChapterName,
            this.MenuItem_Cover,
            this.MenuItemFont});
            this.MenuItem_Property.Name = "MenuItem_Property";
            this.MenuItem_Property.Size = new System.Drawing.Size(43, 20);
            this.MenuItem_Property.Text = "编辑";
            // 
            // MenuItem_Search
            // 
            this.MenuItem_Search.Name = "MenuItem_Search";
            this.MenuItem_Search.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.MenuItem_Search.Size = new System.Drawing.Size(200, 22);
            this.MenuItem_Search.Text = "查找和替换";
            this.MenuItem_Search.Click += new System.EventHandler(this.MenuItem_Search_Click);
            // 
            // MenuItemFindChapter
            // 
            this.MenuItemFindChapter.Name = "MenuItemFindChapter";
            this.MenuItemFindChapter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.MenuItemFindChapter.Size = new System.Drawing.Size(200, 22);
            this.MenuItemFindChapter.Text = "查找和定位章节";
            this.MenuItemFindChapter.Click += new System.EventHandler(this.MenuItemFindChapter_Click);
            // 
            // MenuItemBatchEditChapterName
            // 
            this.MenuItemBatchEditChapterName.Name = "MenuItemBatchEditChapterName";
            this.MenuItemBatchEditChapterName.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P)));
            this.MenuItemBatchEditChapterName.Size = new System.Drawing.Size(200, 22);
            this.MenuItemBatchEditChapterName.Text = "批量编辑章节名";
            this.MenuItemBatchEditChapterName.Click += new System.EventHandler(this.MenuItemBatchEditChapterName_Click);
            // 
            // MenuItem_Cover
            // 
            this.MenuItem_Cover.Name = "MenuItem_Cover";
            this.MenuItem_Cover.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
            this.MenuItem_Cover.Size = new System.Drawing.Size(200, 22);
            this.MenuItem_Cover.Text = "编辑封面信息";
            this.MenuItem_Cover.Click += new System.EventHandler(this.MenuItem_Cover_Click);
            // 
            // MenuItemFont
            // 
            this.MenuItemFont.Name = "MenuItemFont";
            this.MenuItemFont.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Z)));
            this.MenuItemFont.Size = new System.Drawing.Size(200, 22);
            this.MenuItemFont.Text = "字体...";
            this.MenuItemFont.Click += new System.EventHandler(this.MenuItemFont_Click);
            // 
            // MenuItem_Skin
            // 
            this.MenuItem_Skin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Skin_SystemDefault,
            this.MenuItem_Skin_MacOS,
            this.MenuItem_Skin_OCyan,
            this.MenuItem_Skin_Page1,
            this.MenuItem_Skin_VistaG,
            this.MenuItem_Skin_Wave1});
            this.MenuItem_Skin.Name = "MenuItem_Skin";
            this.MenuItem_Skin.Size = new System.Drawing.Size(67, 20);
            this.MenuItem_Skin.Text = "更换皮肤";
            // 
            // MenuItem_Skin_SystemDefault
            // 
            this.MenuItem_Skin_SystemDefault.Name = "MenuItem_Skin_SystemDefault";
            this.MenuItem_Skin_SystemDefault.Size = new System.Drawing.Size(160, 22);
            this.MenuItem_Skin_SystemDefault.Text = "系统默认";
            this.MenuItem_Skin_SystemDefault.Click += new System.EventHandler(this.MenuItem_Skin_SystemDefault_Click);
            // 
            // MenuItem_Skin_MacOS
            // 
            this.MenuItem_Skin_MacOS.Name = "MenuItem_Skin_MacOS";
            this.MenuItem_Skin_MacOS.Size = new System.Drawing.Size(160, 22);
            this.MenuItem_Skin_MacOS.Text = "苹果MacOS风格";
            this.MenuItem_Skin_MacOS.Click += new System.EventHandler(this.MenuItem_Skin_MacOS_Click);
            // 
            // MenuItem_Skin_OCyan
            // 
            this.MenuItem_Skin_OCyan.Name = "MenuItem_Skin_OCyan";
            this.MenuItem_Skin_OCyan.Size = new System.Drawing.Size(160, 22);
            this.MenuItem_Skin_OCyan.Text = "天蓝若空";
            this.MenuItem_Skin_OCyan.Click += new System.EventHandler(this.MenuItem_Skin_OCyan_Click);
            // 
            // MenuItem_Skin_Page1
            // 
            this.MenuItem_Skin_Page1.Name = "MenuItem_Skin_Page1";
            this.MenuItem_Skin_Page1.Size = new System.Drawing.Size(160, 22);
            this.MenuItem_Skin_Page1.Text = "书卷气息";
            this.MenuItem_Skin_Page1.Click += new System.EventHandler(this.MenuItem_Skin_Page1_Click);
            // 
            // MenuItem_Skin_VistaG
            // 
            this.MenuItem_Skin_VistaG.Name = "MenuItem_Skin_VistaG";
            this.MenuItem_Skin_VistaG.Size = new System.Drawing.Size(160, 22);
            this.MenuItem_Skin_VistaG.Text = "Vista风格";
            this.MenuItem_Skin_VistaG.Click += new System.EventHandler(this.MenuItem_Skin_VistaG_Click);
            // 
            // MenuItem_Skin_Wave1
            // 
            this.MenuItem_Skin_Wave1.Name = "MenuItem_Skin_Wave1";
            this.MenuItem_Skin_Wave1.Size = new System.Drawing.Size(160, 22);
            this.MenuItem_Skin_Wave1.Text = "绿色波浪";
            this.MenuItem_Skin_Wave1.Click += new System.EventHandler(this.MenuItem_Skin_Wave1_Click);
            // 
            // MenuItem_Help
            // 
            this.MenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_About});
            this.MenuItem_Help.Name = "MenuItem_Help";
            this.MenuItem_Help.Size = new System.Drawing.Size(43, 20);
            this.MenuItem_Help.Text = "帮助";
            // 
            // MenuItem_About
            // 
            this.MenuItem_About.Name = "MenuItem_About";
            this.MenuItem_About.Size = new System.Drawing.Size(161, 22);
            this.MenuItem_About.Text = "关于UMD编辑器";
            this.MenuItem_About.Click += new System.EventHandler(this.MenuItem_About_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripSeparator5,
            this.toolStripButtonSelectTxtToEditor,
            this.toolStripSeparator2,
            this.toolStripButtonExportToTxt,
            this.toolStripSeparator3,
            this.toolButtonTxtToUmd,
            this.toolStripSeparator4,
            this.toolStripButtonBatch});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(755, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOpen.Image")));
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(51, 22);
            this.toolStripButtonOpen.Text = "打开";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.MenuItem_OpenFile_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSave.Image")));
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(51, 22);
            this.toolStripButtonSave.Text = "保存";
            this.toolStripButtonSave.Click += new System.EventHandler(this.MenuItem_Save_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonSelectTxtToEditor
            // 
            this.toolStripButtonSelectTxtToEditor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelectTxtToEditor.Image")));
            this.toolStripButtonSelectTxtToEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectTxtToEditor.Name = "toolStripButtonSelectTxtToEditor";
            this.toolStripButtonSelectTxtToEditor.Size = new System.Drawing.Size(144, 22);
            this.toolStripButtonSelectTxtToEditor.Text = "选择TXT插入到编辑区";
            this.toolStripButtonSelectTxtToEditor.ToolTipText = "选择TXT插入到编辑区";
            this.toolStripButtonSelectTxtToEditor.Click += new System.EventHandler(this.toolStripButtonSelectTxtToEditor_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonExportToTxt
            // 
            this.toolStripButtonExportToTxt.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExportToTxt.Image")));
            this.toolStripButtonExportToTxt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExportToTxt.Name = "toolStripButtonExportToTxt";
            this.toolStripButtonExportToTxt.Size = new System.Drawing.Size(108, 22);
            this.toolStripButtonExportToTxt.Text = "导出为TXT文件";
            this.toolStripButtonExportToTxt.Click += new System.EventHandler(this.toolStripButtonExportToTxt_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonTxtToUmd
            // 
            this.toolButtonTxtToUmd.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonTxtToUmd.Image")));
            this.toolButtonTxtToUmd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTxtToUmd.Name = "toolButtonTxtToUmd";
            this.toolButtonTxtToUmd.Size = new System.Drawing.Size(135, 22);
            this.toolButtonTxtToUmd.Text = "TXT文件转UMD文件";
            this.toolButtonTxtToUmd.ToolTipText = "txt文件快速生成umd文件";
            this.toolButtonTxtToUmd.Click += new System.EventHandler(this.toolButtonTxtToUmd_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonBatch
            // 
            this.toolStripButtonBatch.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBatch.Image")));
            this.toolStripButtonBatch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBatch.Name = "toolStripButtonBatch";
            this.toolStripButtonBatch.Size = new System.Drawing.Size(75, 22);
            this.toolStripButtonBatch.Text = "批量转换";
            this.toolStripButtonBatch.Click += new System.EventHandler(this.toolStripButtonBatch_Click);
            // 
            // listViewChapters
            // 
            this.listViewChapters.AllowDrop = true;
            this.listViewChapters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewChapters.ContextMenuStrip = this.contextMenuChapters;
            this.listViewChapters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewChapters.FullRowSelect = true;
            this.listViewChapters.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewChapters.HideSelection = false;
            this.listViewChapters.LabelEdit = true;
            this.listViewChapters.Location = new System.Drawing.Point(0, 0);
            this.listViewChapters.Name = "listViewChapters";
            this.listViewChapters.Size = new System.Drawing.Size(200, 449);
            this.listViewChapters.TabIndex = 3;
            this.listViewChapters.TileSize = new System.Drawing.Size(179, 32);
            this.listViewChapters.UseCompatibleStateImageBehavior = false;
            this.listViewChapters.View = System.Windows.Forms.View.Tile;
            this.listViewChapters.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewChapters_AfterLabelEdit);
            this.listViewChapters.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewChapters_ItemDrag);
            this.listViewChapters.SelectedIndexChanged += new System.EventHandler(this.listViewChapters_SelectedIndexChanged);
            this.listViewChapters.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewChapters_DragDrop);
            this.listViewChapters.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewChapters_DragEnter);
            this.listViewChapters.DragOver += new System.Windows.Forms.DragEventHandler(this.listViewChapters_DragOver);
            // 
            // contextMenuChapters
            // 
            this.contextMenuChapters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemChapterInsert,
            this.MenuItemChooseTxtInsert,
            this.MenuItemChapterAppend,
            this.MenuItemChooseTxtAppend,
            this.MenuItemChapterEdit,
            this.MenuItemChapterDelete,
            this.MenuItemMovePrevious,
            this.MenuItemMoveNext,
            this.MenuItemExportToTXT,
            this.MenuItemExportToUMD});
            this.contextMenuChapters.Name = "contextMenuChapters";
            this.contextMenuChapters.Size = new System.Drawing.Size(208, 224);
            this.contextMenuChapters.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuChapters_Opening);
            // 
            // MenuItemChapterInsert
            // 
            this.MenuItemChapterInsert.Name = "MenuItemChapterInsert";
            this.MenuItemChapterInsert.Size = new System.Drawing.Size(207, 22);
            this.MenuItemChapterInsert.Text = "插入前一章";
            this.MenuItemChapterInsert.Click += new System.EventHandler(this.MenuItemChapterInsert_Click);
            // 
            // MenuItemChooseTxtInsert
            // 
            this.MenuItemChooseTxtInsert.Name = "MenuItemChooseTxtInsert";
            this.MenuItemChooseTxtInsert.Size = new System.Drawing.Size(207, 22);
            this.MenuItemChooseTxtInsert.Text = "选择txt文件插入到前一章";
            this.MenuItemChooseTxtInsert.ToolTipText = "选择txt文件插入到前一章";
            this.MenuItemChooseTxtInsert.Click += new System.EventHandler(this.MenuItemChooseTxtInsert_Click);
            // 
            // MenuItemChapterAppend
            // 
            this.MenuItemChapterAppend.Name = "MenuItemChapterAppend";
            this.MenuItemChapterAppend.Size = new System.Drawing.Size(207, 22);
            this.MenuItemChapterAppend.Text = "在末尾添加新章节";
            this.MenuItemChapterAppend.Click += new System.EventHandler(this.MenuItemChapterAppend_Click);
            // 
            // MenuItemChooseTxtAppend
            // 
            this.MenuItemChooseTxtAppend.Name = "MenuItemChooseTxtAppend";
            this.MenuItemChooseTxtAppend.Size = new System.Drawing.Size(207, 22);
            this.MenuItemChooseTxtAppend.Text = "选择txt文件插入到末尾";
            this.MenuItemChooseTxtAppend.Click += new System.EventHandler(this.MenuItemChooseTxtAppend_Click);
            // 
            // MenuItemChapterEdit
            // 
            this.MenuItemChapterEdit.Name = "MenuItemChapterEdit";
            this.MenuItemChapterEdit.Size = new System.Drawing.Size(207, 22);
            this.MenuItemChapterEdit.Text = "修改章节名";
            this.MenuItemChapterEdit.Click += new System.EventHandler(this.MenuItemChapterEdit_Click);
            // 
            // MenuItemChapterDelete
            // 
            this.MenuItemChapterDelete.Name = "MenuItemChapterDelete";
            this.MenuItemChapterDelete.Size = new System.Drawing.Size(207, 22);
            this.MenuItemChapterDelete.Text = "删除所选章节及其内容";
            this.MenuItemChapterDelete.Click += new System.EventHandler(this.MenuItemChapterDelete_Click);
            // 
            // MenuItemMovePrevious
            // 
            this.MenuItemMovePrevious.Name = "MenuItemMovePrevious";
            this.MenuItemMovePrevious.Size = new System.Drawing.Size(207, 22);
            this.MenuItemMovePrevious.Text = "上移";
            this.MenuItemMovePrevious.Click += new System.EventHandler(this.MenuItemMovePrevious_Click);
            // 
            // MenuItemMoveNext
            // 
            this.MenuItemMoveNext.Name = "MenuItemMoveNext";
            this.MenuItemMoveNext.Size = new System.Drawing.Size(207, 22);
            this.MenuItemMoveNext.Text = "下移";
            this.MenuItemMoveNext.Click += new System.EventHandler(this.MenuItemMoveNext_Click);
            // 
            // MenuItemExportToTXT
            // 
            this.MenuItemExportToTXT.Name = "MenuItemExportToTXT";
            this.MenuItemExportToTXT.Size = new System.Drawing.Size(207, 22);
            this.MenuItemExportToTXT.Text = "导出所选章节为TXT";
            this.MenuItemExportToTXT.Click += new System.EventHandler(this.MenuItemExportToTXT_Click);
            // 
            // MenuItemExportToUMD
            // 
            this.MenuItemExportToUMD.Name = "MenuItemExportToUMD";
            this.MenuItemExportToUMD.Size = new System.Drawing.Size(207, 22);
            this.MenuItemExportToUMD.Text = "导出所选章节为UMD";
            this.MenuItemExportToUMD.Click += new System.EventHandler(this.MenuItemExportToUMD_Click);
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.ContextMenuStrip = this.contextMenuContent;
            this.richTextBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxContent.EnableAutoDragDrop = true;
            this.richTextBoxContent.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxContent.Margin = new System.Windows.Forms.Padding(5);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.Size = new System.Drawing.Size(551, 449);
            this.richTextBoxContent.TabIndex = 4;
            this.richTextBoxContent.Text = "";
            // 
            // contextMenuContent
            // 
            this.contextMenuContent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制ToolStripMenuItem,
            this.粘贴ToolStripMenuItem,
            this.剪切ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.全选ToolStripMenuItem,
            this.撤销ToolStripMenuItem,
            this.上一章ToolStripMenuItem,
            this.下一章ToolStripMenuItem});
            this.contextMenuContent.Name = "contextMenuContent";
            this.contextMenuContent.Size = new System.Drawing.Size(153, 202);
            this.contextMenuContent.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuContent_Opening);
            // 
            // 复制ToolStripMenuItem
            // 
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.复制ToolStripMenuItem.Text = "复制";
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // 粘贴ToolStripMenuItem
            // 
            this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            this.粘贴ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.粘贴ToolStripMenuItem.Text = "粘贴";
            this.粘贴ToolStripMenuItem.Click += new System.EventHandler(this.粘贴ToolStripMenuItem_Click);
            // 
            // 剪切ToolStripMenuItem
            // 
            this.剪切ToolStripMenuItem.Name = "剪切ToolStripMenuItem";
            this.剪切ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.剪切ToolStripMenuItem.Text = "剪切";
            this.剪切ToolStripMenuItem.Click += new System.EventHandler(this.剪切ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            this.全选ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.全选ToolStripMenuItem.Text = "全选";
            this.全选ToolStripMenuItem.Click += new System.EventHandler(this.全选ToolStripMenuItem_Click);
            // 
            // 撤销ToolStripMenuItem
            // 
            this.撤销ToolStripMenuItem.Name = "撤销ToolStripMenuItem";
            this.撤销ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.撤销ToolStripMenuItem.Text = "撤销";
            this.撤销ToolStripMenuItem.Click += new System.EventHandler(this.撤销ToolStripMenuItem_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "umd";
            this.openFileDialog.Filter = _umdFileFilter;
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "umd";
            this.saveFileDialog.Filter = _umdFileFilter;
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
            // 
            // saveFileDialogExport
            // 
            this.saveFileDialogExport.DefaultExt = "txt";
            this.saveFileDialogExport.Filter = _txtFileFilter;
            // 
            // openFileDialogTxt
            // 
            this.openFileDialogTxt.DefaultExt = "txt";
            this.openFileDialogTxt.Filter = _txtFileFilter;
            // 
            // tmrLVScroll
            // 
            this.tmrLVScroll.Tick += new System.EventHandler(this.tmrLVScroll_Tick);
            // 
            // fontDialog
            // 
            this.fontDialog.FontMustExist = true;
            this.fontDialog.ShowColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listViewChapters);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.richTextBoxContent);
            this.splitContainer1.Size = new System.Drawing.Size(755, 449);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 5;
            this.splitContainer1.TabStop = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.menuStripMian);
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new System.Drawing.Size(755, 502);
            this.splitContainer2.SplitterDistance = 49;
            this.splitContainer2.TabIndex = 6;
            this.splitContainer2.TabStop = false;
            // 
            // 上一章ToolStripMenuItem
            // 
            this.上一章ToolStripMenuItem.Name = "上一章ToolStripMenuItem";
            this.上一章ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.上一章ToolStripMenuItem.Text = "上一章";
            this.上一章ToolStripMenuItem.Click += new System.EventHandler(this.上一章ToolStripMenuItem_Click);
            // 
            // 下一章ToolStripMenuItem
            // 
            this.下一章ToolStripMenuItem.Name = "下一章ToolStripMenuItem";
            this.下一章ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.下一章ToolStripMenuItem.Text = "下一章";
            this.下一章ToolStripMenuItem.Click += new System.EventHandler(this.下一章ToolStripMenuItem_Click);
            // 
            // UMDEditorMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(755, 502);
            this.Controls.Add(this.splitContainer2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMian;
            this.Name = "UMDEditorMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UMD编辑器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UMDEditorMain_FormClosing);
            this.Load += new System.EventHandler(this.UMDEditorMain_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.UMDEditorMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.UMDEditorMain_DragEnter);
            this.menuStripMian.ResumeLayout(false);
            this.menuStripMian.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuChapters.ResumeLayout(false);
            this.contextMenuContent.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStripMian;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_File;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_OpenFile;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Help;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_About;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ListView listViewChapters;
        private System.Windows.Forms.RichTextBox richTextBoxContent;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ContextMenuStrip contextMenuChapters;
        private System.Windows.Forms.ToolStripMenuItem MenuItemChapterInsert;   //插入菜单项
        private System.Windows.Forms.ToolStripMenuItem MenuItemChapterEdit;     //编辑菜单项
        private System.Windows.Forms.ToolStripMenuItem MenuItemChapterDelete;   //删除菜单项
        private System.Windows.Forms.ToolStripMenuItem MenuItemChapterAppend;  //追加章节
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonExportToTxt;
        private System.Windows.Forms.SaveFileDialog saveFileDialogExport;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Skin;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Skin_MacOS;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Skin_OCyan;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Skin_Page1;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Skin_VistaG;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Skin_Wave1;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_New;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolButtonTxtToUmd;
        private System.Windows.Forms.OpenFileDialog openFileDialogTxt;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Property;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Cover;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Skin_SystemDefault;
        private System.Windows.Forms.ContextMenuStrip contextMenuContent;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粘贴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 剪切ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Search;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonBatch;
        private System.Windows.Forms.ToolStripMenuItem MenuItemMovePrevious;
        private System.Windows.Forms.ToolStripMenuItem MenuItemMoveNext;
        private System.Windows.Forms.Timer tmrLVScroll;
        private System.Windows.Forms.ToolStripMenuItem MenuItemExportToTXT;   //导出到txt菜单项
        private System.Windows.Forms.ToolStripMenuItem MenuItemExportToUMD;//导出到umd菜单项
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelectTxtToEditor;
        private System.Windows.Forms.ToolStripMenuItem MenuItemChooseTxtInsert;//选择txt文件插入到前一章节
        private System.Windows.Forms.ToolStripMenuItem MenuItemChooseTxtAppend;//为章节添加txt文本内容菜单项
        private System.Windows.Forms.ToolStripMenuItem MenuItemFont;   //字体菜单
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFindChapter;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBatchEditChapterName;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripMenuItem 上一章ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 下一章ToolStripMenuItem;
    }
}
