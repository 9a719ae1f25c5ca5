/*
 * Shows the entry program's name in the window title and label, and its version cut to three
 * parts, e.g. 1.2.3 from 1.2.3.4.
 */
using System.Reflection;
using System.Windows.Forms;

namespace umdlib
{
    /// <summary>
    /// 关于对话框：显示正在运行的程序的名称和版本
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            AssemblyName program = Assembly.GetEntryAssembly().GetName();
            this.Text = "关于 " + program.Name;
            this.labelProductName.Text = program.Name;
            this.labelVersion.Text = "版本 " + program.Version.ToString(3);
        }
    }
}
