/*
 * Lets the user retype every chapter title at once, one per line. The original list fills the text
 * box and is kept for comparison. OK accepts the input only if the line count matches and no line
 * is blank, then hands the titles to the main form before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UMDEditor
{
    /// <summary>
    /// 批量编辑章节名：每行一个章节名
    /// </summary>
    public partial class BatchEditChapterTitleForm : Form
    {
        private UMDEditorMain _mainForm;
        private List<string> _titles;

        public BatchEditChapterTitleForm(UMDEditorMain mainForm, List<string> titles)
        {
            InitializeComponent();
            this._mainForm = mainForm;
            this._titles = titles;
            this.textBoxTitles.Text = string.Join(Environment.NewLine, titles);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A trailing newline adds an empty entry: "a\r\nb\r\n" splits into three lines, which
            // fails the count or blank check.
            List<string> titles = new List<string>(this.textBoxTitles.Text.Replace("\r", string.Empty).Split('\n'));
            if (titles.Count != this._titles.Count)
            {
                MessageBox.Show("章节名的行数（" + titles.Count + "）与章节数（" + this._titles.Count + "）不一致！");
                return;
            }
            if (titles.Exists(t => t.Trim().Length == 0))
            {
                MessageBox.Show("章节名不允许为空！");
                return;
            }
            bool isTitleModified = false;
            for (int i = 0; i < titles.Count; i++)
            {
                // The comparison is exact, so a change only in spaces still counts as modified.
                isTitleModified |= titles[i] != this._titles[i];
            }
            this._mainForm.SaveBatchEditChapterNames(titles, isTitleModified);
            this.DialogResult = DialogResult.OK;
        }
    }
}
