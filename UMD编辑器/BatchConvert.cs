/*
 * Converts whole folders of files between txt and UMD, either one output file per source file or
 * all sources merged into a single output. Convert lists the matching files with GetSearchPattern,
 * sorts them by name, and then either builds one UMDFile or StringBuilder in memory or calls
 * TxtToUmd or UmdToTxt once per file. Progress goes to subscribers of OnBatchConvertProgress after
 * every file, and the success count goes into the DoWorkEventArgs result. The content helpers
 * switch line breaks between Environment.NewLine in txt files and "\n" inside UMD chapters.
 */
using System;
using System.Text;
using System.Windows;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using umdlib;

namespace UMD编辑器
{
    /// <summary>
    /// 批量转换类，该类提供转换时的静态方法，可供程序或者其他工具调用
    /// 示例：调用转换方法BatchConvert(参数列表)
    /// 调用进度条改变方法可绑定其事件，如：bc.OnBatchConvertProgress+=new UMDEditor.BatchConvert.SetProgressBar(pbConvert.SetProgress);
    /// </summary>
    public class BatchConvert
    {
        // 转换进度的事件委托
        public delegate void SetProgressBar(long total, long current);
        /// <summary>
        /// Backing delegate for the event; it is null until a handler is added, so Convert checks
        /// it before each call.
        /// </summary>
        SetProgressBar _OnBatchConvertProgress;
        public event SetProgressBar OnBatchConvertProgress
        {
            add { _OnBatchConvertProgress += value; }
            remove { _OnBatchConvertProgress -= value; }
        }

        /// <summary>
        /// StrCmpLogicalW compares strings with runs of digits treated as numbers, so "2.txt" sorts
        /// before "10.txt", unlike a plain ordinal comparison.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true)]
        public static extern int StrCmpLogicalW(String x, String y);

        /// <summary>
        /// 获取需要转换的文件数量
        /// </summary>
        /// <param name="folderPath">文件夹路径</param>
        /// <param name="searchOption">是否搜索子目录中的文件</param>
        /// <param name="format">要转换的源格式</param>
        public static int GetSourceFileCount(string folderPath, System.IO.SearchOption searchOption, ConvertFormat format)
        {
            // Gives 0 for a missing folder rather than throwing, whereas Convert calls GetFiles
            // without this check.
            DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
            if (!dirInfo.Exists)
            {
                return 0;
            }
            FileInfo[] fileInfos = dirInfo.GetFiles(GetSearchPattern(format), searchOption);
            return fileInfos.Length;
        }

        /// <summary>
        /// 转换函数：文件源，转换目标，转换格式
        /// </summary>
        /// <param name="sourcePath">转换前的目录（必须存在）</param>
        /// <param name="searchOption">是否搜索目录中的子目录</param>
        /// <param name="format">目标格式，非常重要的参数</param>
        /// <param name="savePath">转换后存放路径，为空表示在当前目录生成</param>
        /// <param name="e">可用RunWorkerCompletedEventArgs类型数据接收转换结果（转换数量）</param>
        public bool Convert(string sourcePath, System.IO.SearchOption searchOption, ConvertFormat format, string savePath, DoWorkEventArgs e, Encoding encoding, bool isCombine, string singleFileName)
        {
            DirectoryInfo di = new DirectoryInfo(sourcePath);
            FileInfo[] fi = di.GetFiles(GetSearchPattern(format), searchOption);
            // The sort order decides the chapter or text order of a merged output, so numbered
            // files merge in numeric order.
            Array.Sort(fi, delegate(FileInfo a, FileInfo b) { return StrCmpLogicalW(a.Name, b.Name); });
            // An empty or null savePath means output is written beside the sources.
            bool isSame = string.IsNullOrEmpty(savePath);
            int n = 0;

            // With no matching files, merging is skipped even when isCombine is true: the else
            // loop runs zero times and no output file is written.
            if (fi.Length > 0 && isCombine)
            {
                UMDFile umd = new UMDFile();
                umd.Title = singleFileName;
                umd.Author = Environment.UserName;
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < fi.Length; i++)
                {
                    try
                    {
                        if (format == ConvertFormat.From_Txt_To_UMD)
                        {
                            umd.Chapters.Add(TxtToSingleUmd(fi[i].FullName));
                        }
                        else
                        {
                            // In merge mode each UMD's text is appended back to back, with nothing
                            // separating one file from the next.
                            sb.Append(GetUmdFileContent(fi[i].FullName));
                        }

                        if (e != null)
                        {
                            // e.Result holds the running count of files that converted without
                            // throwing, so a failed file is not counted.
                            e.Result = ++n;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Runs in finally, so the callback fires for failed files too, giving
                        // (total, i + 1), e.g. (5, 3) after the third of five files.
                        if (_OnBatchConvertProgress != null)
                        {
                            _OnBatchConvertProgress(fi.Length, i + 1);
                        }
                    }
                }

                //文件存放路径（只有路径，没有文件名），为空时保存到源文件夹
                string path = isSame ? sourcePath : savePath;
                // Adds a trailing backslash so the file name can be appended directly by the
                // format string below.
                path = path.EndsWith("\\") ? path : path + '\\';
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                //文件路径（包括文件名）
                string ext = format == ConvertFormat.From_Txt_To_UMD ? "umd" : "txt";
                string filePath = string.Format("{0}{1}.{2}", path, singleFileName, ext);
                //文件重复性检查
                int m = 0;
                // Keeps existing files: "name.txt", then "name (1).txt", "name (2).txt" and so on
                // until a free name is found.
                while (System.IO.File.Exists(filePath))
                {
                    filePath = string.Format("{0}{1} ({2}).{3}", path, singleFileName, ++m, ext);
                }

                if (format == ConvertFormat.From_Txt_To_UMD)
                {
                    // Errors here are outside the per-file try, so a failed save of the merged UMD
                    // propagates to the caller.
                    umd.Save(filePath, true);
                }
                else
                {
                    // The loop above has already picked an unused name, so the overwrite flag
                    // false never replaces an earlier output.
                    using (StreamWriter sw = new StreamWriter(filePath, false, encoding))
                    {
                        sw.Write(sb);
                        sw.Flush();
                    }
                }
            }
            else
            {
                for (int i = 0; i < fi.Length; i++)
                {
                    try
                    {
                        // When savePath is empty each output goes to its own source's directory,
                        // which keeps results beside their sources when subdirectories are
                        // searched.
                        string path = isSame ? fi[i].DirectoryName : savePath;
                        if (format == ConvertFormat.From_Txt_To_UMD)
                        {
                            TxtToUmd(fi[i].FullName, path);
                        }
                        else
                        {
                            UmdToTxt(fi[i].FullName, path, encoding);
                        }

                        if (e != null)
                        {
                            e.Result = ++n;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (_OnBatchConvertProgress != null)
                        {
                            _OnBatchConvertProgress(fi.Length, i + 1);
                        }
                    }
                }
            }
            // The method returns true whenever it completes; the number of converted files is read
            // from e.Result instead.
            return true;
        }

        /// <summary>
        /// 将txt文件根据指定目录，转换为以UMD文件格式保存
        /// </summary>
        /// <param name="txtPath">txt文件路径名称，包含完整路径</param>
        /// <param name="saveFolderPath">转换后文件夹的路径</param>
        /// <returns></returns>
        public static bool TxtToUmd(string txtPath, string saveFolderPath)
        {
            //提取出txt文件名，作为umd文件名
            string UmdTitle = Path.GetFileNameWithoutExtension(txtPath);
            UMDFile umdFile = new UMDFile();
            umdFile.Title = UmdTitle;
            umdFile.Author = Environment.UserName;

            // The whole txt file becomes a single chapter titled with the file name.
            Chapter chapter = new Chapter(UmdTitle, GetTxtFileContent(txtPath).ToString());
            umdFile.Chapters.Add(chapter);
            //执行保存操作
            umdFile.Save(saveFolderPath + "\\" + UmdTitle + ".umd", true);
            return true;
        }

        /// <summary>
        /// 将umd文件根据指定目录，转换为以txt文件格式保存
        /// </summary>
        /// <param name="umdPath">umd文件路径名称，包含完整路径</param>
        /// <param name="saveFolderPath">转换后文件夹的路径</param>
        /// <returns></returns>
        public static bool UmdToTxt(string umdPath, string saveFolderPath, Encoding encoding)
        {
            string fileName = Path.GetFileNameWithoutExtension(umdPath);

            // Ensures a trailing backslash, then creates the folder if needed so the StreamWriter
            // can open the file.
            string path = saveFolderPath.EndsWith("\\") ? saveFolderPath : saveFolderPath + '\\';
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            string filePath = string.Format("{0}{1}.txt", path, fileName);
            int n = 0;
            // If "book.txt" exists, n becomes 1 and "book (1).txt" is tried, continuing until a
            // free name is found.
            while (System.IO.File.Exists(filePath))
            {
                filePath = string.Format("{0}{1} ({2}).txt", path, fileName, ++n);
            }
            // The caller's encoding applies only to written txt; reading txt in GetTxtFileContent
            // always uses Encoding.Default.
            using (StreamWriter sw = new StreamWriter(filePath, false, encoding))
            {
                sw.Write(GetUmdFileContent(umdPath));
                sw.Flush();
            }
            return true;
        }

        /// <summary>
        /// 将txt文件转换为UMD章节返回，该方法用于合并多个文件
        /// </summary>
        /// <param name="txtPath">txt文件路径名称，包含完整路径</param>
        /// <returns></returns>
        public static Chapter TxtToSingleUmd(string txtPath)
        {
            //提取出txt文件名，作为章节标题
            string UmdTitle = Path.GetFileNameWithoutExtension(txtPath);
            // Returns the chapter without saving, so Convert can collect several chapters into one
            // UMDFile.
            return new Chapter(UmdTitle, GetTxtFileContent(txtPath).ToString());
        }

        /// <summary>
        /// 将txt文件，整理为字符串类型返回，实现包含换行替换
        /// </summary>
        /// <param name="txtPath">txt文件路径名称，包含完整路径</param>
        /// <returns></returns>
        public static StringBuilder GetTxtFileContent(string txtPath)
        {
            //1、将txt文件读取后将换行替换成为\n
            StreamReader sr;
            // Encoding.Default is used regardless of the file's actual encoding.
            sr = new StreamReader(txtPath, Encoding.Default);
            string content = sr.ReadToEnd();
            sr.Close();
            StringBuilder sb = new StringBuilder(content);
            // Only full Environment.NewLine sequences are replaced; for example "a\r\nb" becomes
            // "a\nb" on Windows, while a lone "\n" stays as it is.
            sb = sb.Replace(Environment.NewLine, "\n");
            return sb;
        }

        /// <summary>
        /// 将umd文件转换为文本
        /// </summary>
        /// <param name="umdPath">umd文件路径名称，包含完整路径</param>
        /// <returns></returns>
        public static StringBuilder GetUmdFileContent(string umdPath)
        {
            StringBuilder sb = new StringBuilder();
            UMDFile umdFile = new UMDFile();
            umdFile.Read(umdPath);
            foreach (Chapter chapter in umdFile.Chapters)
            {
                // Each chapter produces a title line followed by its content and a closing line
                // break.
                sb.Append(chapter.Title).Append("\n").Append(chapter.Content).Append("\n");
            }
            // Converts the "\n" separators back to the platform line break for writing to a txt
            // file.
            sb.Replace("\n", Environment.NewLine);
            return sb;
        }

        /// <summary>
        /// Only From_Txt_To_UMD selects "*.txt"; any other format value searches for "*.umd".
        /// </summary>
        private static string GetSearchPattern(ConvertFormat format)
        {
            string strPattern;
            if (format == ConvertFormat.From_Txt_To_UMD)
            {
                strPattern = "*.txt";
            }
            else
            {
                strPattern = "*.umd";
            }
            return strPattern;
        }
    }
}
