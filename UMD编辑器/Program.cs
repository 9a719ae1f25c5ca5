/*
 * Starts the main editor window, passing the first command-line argument to its constructor when
 * there is one and ignoring any others.
 */
using System;
using System.Windows.Forms;

namespace UMD编辑器
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length > 0)
            {
                Application.Run(new UMDEditorMain(args[0]));
            }
            else
            {
                Application.Run(new UMDEditorMain());
            }
        }
    }
}
