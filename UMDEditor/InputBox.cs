/*
 * Modal prompt that returns the typed text, or string.Empty when the dialog is cancelled.
 */
using System.Windows.Forms;

namespace UMDEditor
{
    /// <summary>
    /// 输入对话框
    /// </summary>
    public partial class InputBox : Form
    {
        public InputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示输入对话框，返回输入的文本，取消时返回string.Empty
        /// </summary>
        public static string Show(string prompt, string title, string defaultValue)
        {
            using (InputBox inputBox = new InputBox())
            {
                inputBox.Text = title;
                inputBox.labelPrompt.Text = prompt;
                inputBox.textBoxValue.Text = defaultValue;
                // Text is read before the using block disposes the form; Esc or closing the window
                // also gives string.Empty, the same as OK with an empty box.
                return inputBox.ShowDialog() == DialogResult.OK ? inputBox.textBoxValue.Text : string.Empty;
            }
        }
    }
}
