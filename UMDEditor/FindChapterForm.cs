/*
 * Lets the user jump to a chapter by number or search for one by title, passing both requests to
 * the main form. The shown range comes from the main form's ChapterCount.
 */
using System;
using System.Windows.Forms;

namespace UMDEditor
{
    /// <summary>
    /// 按章节号定位章节，或按章节名查找章节
    /// </summary>
    public partial class FindChapterForm : Form
    {
        private UMDEditorMain _mainForm;

        public FindChapterForm(UMDEditorMain mainForm)
        {
            InitializeComponent();
            this._mainForm = mainForm;
        }

        private void FindChapterForm_Load(object sender, EventArgs e)
        {
            // ChapterCount is read once, when the form loads, so the range in the label does not
            // follow later changes to the chapter count.
            this.labelChapterNumber.Text = "章节号(1-" + this._mainForm.ChapterCount + ")：";
        }

        private void buttonGoTo_Click(object sender, EventArgs e)
        {
            int number;
            // Trimming lets " 12 " pass as 12, while "3a", an empty box, or "0" are rejected with
            // the prompt.
            if (!int.TryParse(this.textBoxChapterNumber.Text.Trim(), out number) || number < 1)
            {
                MessageBox.Show("请输入1到" + this._mainForm.ChapterCount + "之间的章节号！");
                return;
            }
            this._mainForm.GoToChapter(number);
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            // The title is passed untrimmed, and may be empty.
            this._mainForm.FindChapter(this.textBoxTitle.Text);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
