/*
 * Forwards the search text, the replacement and the option boxes to public methods of the main
 * form, which does all searching and keeps any search position. Find next turns the case and
 * whole-word boxes into RichTextBoxFinds flags, Replace sends only the two strings, and Replace
 * all also sends the regex box. Each button first requires a non-empty search text, while an empty
 * replacement is allowed.
 */
using System;
using System.Windows.Forms;

namespace UMD编辑器
{
    /// <summary>
    /// 查找和替换，通过主窗体的公共方法在编辑区和整本书中查找替换
    /// </summary>
    public partial class FindAndReplaceForm : Form
    {
        private UMDEditorMain _mainForm;

        public FindAndReplaceForm(UMDEditorMain mainForm)
        {
            InitializeComponent();
            this._mainForm = mainForm;
        }

        /// <summary>
        /// 查找内容为空时提示并返回false
        /// </summary>
        private bool CheckFindText()
        {
            if (this.textBoxFind.Text.Length == 0)
            {
                MessageBox.Show("请输入要查找的内容！");
                return false;
            }
            return true;
        }

        private void buttonFindNext_Click(object sender, EventArgs e)
        {
            if (CheckFindText())
            {
                // Both boxes checked gives MatchCase | WholeWord; with neither the search uses
                // None, and the regex box does not affect this call.
                RichTextBoxFinds options = RichTextBoxFinds.None;
                if (this.checkBoxMatchCase.Checked)
                {
                    options |= RichTextBoxFinds.MatchCase;
                }
                if (this.checkBoxWholeWord.Checked)
                {
                    options |= RichTextBoxFinds.WholeWord;
                }
                this._mainForm.FindRichTextBoxString(this.textBoxFind.Text, options);
            }
        }

        private void buttonReplace_Click(object sender, EventArgs e)
        {
            if (CheckFindText())
            {
                // The case and whole-word boxes are not passed, so they have no effect on a single
                // replace.
                this._mainForm.ReplaceRichTextBoxString(this.textBoxFind.Text, this.textBoxReplace.Text);
            }
        }

        private void buttonReplaceAll_Click(object sender, EventArgs e)
        {
            if (CheckFindText())
            {
                this._mainForm.ReplaceAllForUmdChapters(this.textBoxFind.Text, this.textBoxReplace.Text, this.checkBoxRegex.Checked);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
