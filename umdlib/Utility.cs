/*
 * Helpers shared by the editors: searching and loading a RichTextBox, checking the Windows account
 * and the OS, and converting between text files and UMD books through UMDFile and Chapter. Text
 * read from files has its line breaks turned into "\n". Text written out turns "\n" back into the
 * platform newline, so chapters hold "\n" line endings in between.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace umdlib
{
    /// <summary>
    /// 两个编辑器共用的工具方法
    /// </summary>
    public static class Utility
    {
        #region 编辑区

        /// <summary>
        /// 从当前选择的末尾向后查找文本，找到则选中并滚动到该处
        /// </summary>
        public static void FindText(RichTextBox richTextBox, string findText, RichTextBoxFinds options)
        {
            // The search starts after the current selection, so repeated calls step through
            // successive matches; at the end of the text, no search runs and the not-found message
            // appears.
            int start = richTextBox.SelectionStart + richTextBox.SelectionLength;
            int index = start < richTextBox.TextLength ? richTextBox.Find(findText, start, options) : -1;
            if (index < 0)
            {
                MessageBox.Show("未找到指定的文本！");
                return;
            }
            richTextBox.Select(index, findText.Length);
            richTextBox.ScrollToCaret();
        }

        public static void SetRichTextBoxContent(RichTextBox richTextBox, string content)
        {
            richTextBox.Text = content;
            // Moving the caret to the start and clearing Modified makes freshly loaded text count
            // as unedited.
            richTextBox.Select(0, 0);
            richTextBox.Modified = false;
        }

        #endregion

        #region 系统信息

        public static bool IsAdministrator()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }

        #endregion

        #region txt与umd转换

        /// <summary>
        /// 读取txt文件内容，换行替换为"\n"
        /// </summary>
        public static string GetTxtContent(string txtFilePath)
        {
            // This StreamReader constructor still honours a byte order mark when the file has one;
            // otherwise Encoding.Default decodes it. On Windows, only "\r\n" pairs are replaced,
            // and a lone '\r' stays.
            using (StreamReader sr = new StreamReader(txtFilePath, Encoding.Default))
            {
                return sr.ReadToEnd().Replace(Environment.NewLine, "\n");
            }
        }

        /// <summary>
        /// 将txt文件转换为以文件名为标题的章节
        /// </summary>
        public static Chapter TxtToSingleUmdChapter(string txtFilePath)
        {
            return new Chapter(Path.GetFileNameWithoutExtension(txtFilePath), GetTxtContent(txtFilePath));
        }

        public static List<Chapter> TxtFilesToUmdChapters(List<string> txtFilePaths)
        {
            return txtFilePaths.ConvertAll(TxtToSingleUmdChapter);
        }

        /// <summary>
        /// 返回其中存在的txt文件路径
        /// </summary>
        public static List<string> GetExistTxtFiles(List<string> filePaths)
        {
            // The extension is compared after ToLower, so "A.TXT" qualifies; paths that do not
            // exist are dropped.
            return filePaths.FindAll(p => File.Exists(p) && Path.GetExtension(p).ToLower() == ".txt");
        }

        /// <summary>
        /// 将txt文件在指定文件夹中生成同名的umd文件
        /// </summary>
        public static bool TxtToUmd(string txtFilePath, string saveFolderPath)
        {
            Chapter chapter = TxtToSingleUmdChapter(txtFilePath);
            // The title comes from the file name and an existing target is overwritten; the method
            // either returns true or throws.
            UmdChaptersToUmdFile(new List<Chapter> { chapter }, chapter.Title, saveFolderPath + "\\" + chapter.Title + ".umd");
            return true;
        }

        /// <summary>
        /// 将章节另存为umd文件，作者为当前用户
        /// </summary>
        public static void UmdChaptersToUmdFile(IList<Chapter> chapters, string title, string umdFilePath)
        {
            UMDFile umdFile = new UMDFile();
            umdFile.Title = title;
            // The author is the current user name and the other metadata stays empty. Chapters are
            // re-created as new Chapter objects rather than the caller's instances being added.
            umdFile.Author = Environment.UserName;
            foreach (Chapter chapter in chapters)
            {
                umdFile.Chapters.Add(new Chapter(chapter.Title, chapter.Content));
            }
            umdFile.Save(umdFilePath, true);
        }

        /// <summary>
        /// 将umd文件在指定文件夹中转换为txt文件，已有的同名文件不覆盖，改用带序号的文件名
        /// </summary>
        public static bool UmdToTxt(string umdFilePath, string saveFolderPath, Encoding encoding)
        {
            string fileName = Path.GetFileNameWithoutExtension(umdFilePath);
            string path = saveFolderPath.EndsWith("\\") ? saveFolderPath : saveFolderPath + '\\';
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string filePath = string.Format("{0}{1}.txt", path, fileName);
            int n = 0;
            // Taken names are skipped by counting up: with a.txt and a (1).txt present, the output
            // is a (2).txt.
            while (File.Exists(filePath))
            {
                filePath = string.Format("{0}{1} ({2}).txt", path, fileName, ++n);
            }
            using (StreamWriter sw = new StreamWriter(filePath, false, encoding))
            {
                sw.Write(GetUmdFileContent(umdFilePath));
            }
            return true;
        }

        /// <summary>
        /// umd文件的文本：每章为标题行和内容，各以换行结束
        /// </summary>
        public static StringBuilder GetUmdFileContent(string umdFilePath)
        {
            UMDFile umdFile = new UMDFile();
            umdFile.Read(umdFilePath);
            return GetChaptersContent(umdFile.Chapters);
        }

        public static void UmdChaptersToTxtFile(List<Chapter> chapters, string txtFilePath)
        {
            // This writer uses the StreamWriter default of UTF-8 without a byte order mark,
            // whereas UmdToTxt takes the encoding as a parameter.
            using (StreamWriter sw = new StreamWriter(txtFilePath))
            {
                sw.Write(GetChaptersContent(chapters));
            }
        }

        private static StringBuilder GetChaptersContent(IEnumerable<Chapter> chapters)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Chapter chapter in chapters)
            {
                sb.Append(chapter.Title).Append("\n").Append(chapter.Content).Append("\n");
            }
            // The replacement also converts line breaks inside chapter content; a title followed
            // by two content lines produces three platform newlines.
            return sb.Replace("\n", Environment.NewLine);
        }

        #endregion
    }
}
