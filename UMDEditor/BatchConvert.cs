/*
 * Converts the TXT files in a folder to UMD for TXT2UMD, or its UMD files to TXT otherwise, either
 * one output per source file or merged into a single output file. Convert lists the matching
 * files, optionally recursing, and sorts them in Windows Explorer's numeric-aware order through
 * shlwapi. A file whose conversion throws is skipped silently, and the progress event still fires
 * after every file. The running success count is published through the DoWorkEventArgs Result.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using umdlib;

namespace UMDEditor
{
    public class BatchConvert
    {
        /// <summary>
        /// Raised once per file with the total count and the 1-based index of the file just
        /// handled, whether it succeeded or not (e.g. 3, 10 for the third of ten).
        /// </summary>
        public event SetProgressBar OnBatchConvertProgress;
        public delegate void SetProgressBar(long total, long current);

        #region 静态方法

        /// <summary>
        /// Returns 0 for a folder that does not exist. Otherwise it uses the same pattern as
        /// Convert, so the count matches the files Convert will visit.
        /// </summary>
        public static int GetSourceFileCount(string folderPath, SearchOption searchOption, ConvertFormat format)
        {
            DirectoryInfo folder = new DirectoryInfo(folderPath);
            if (!folder.Exists)
                return 0;

            FileInfo[] files = folder.GetFiles(GetSearchPattern(format), searchOption);
            return files.Length;

        }

        /// <summary>
        /// 批量转换文件
        /// </summary>
        /// <param name="sourcePath">源文件夹路径</param>
        /// <param name="searchOption">是否递归子文件夹</param>
        /// <param name="format">目标文件格式</param>
        /// <param name="savePath">保存路径</param>
        /// <param name="e">完成时的参数</param>
        /// <param name="encoding">TXT编码</param>
        /// <param name="isCombine">合并为单文件</param>
        public bool Convert(string sourcePath, SearchOption searchOption, ConvertFormat format, 
            string savePath, DoWorkEventArgs e, Encoding encoding, bool isCombine, string singleFileName)
        {
            DirectoryInfo folder = new DirectoryInfo(sourcePath);
            // StrCmpLogicalW sorting below puts "2.txt" before "10.txt", so merged chapters and
            // text follow numeric order.
            FileInfo[] files = folder.GetFiles(GetSearchPattern(format), searchOption);

            //按数字自然排序
            Array.Sort(files, (a, b) => StrCmpLogicalW(a.Name, b.Name));

            //标记是否保存到原文件目录下
            bool isSaveToOrigin = String.IsNullOrEmpty(savePath);

            // Counts only files that did not throw. Because the method always returns true,
            // e.Result is the only way a caller learns how many succeeded.
            int success = 0;

            // With zero matching files the else branch runs an empty loop, so no merged file is
            // created even when isCombine is set.
            if (files.Length > 0 && isCombine != false)
            {
                //保存为一个单文件
                UMDFile combineUmd = new UMDFile();
                combineUmd.Title = singleFileName;
                combineUmd.Author = Environment.UserName;
                StringBuilder combineTxt = new StringBuilder();

                //遍历文件
                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        // For TXT2UMD each text file becomes one chapter; otherwise each UMD's
                        // text is appended directly, with no separator added here.
                        if (format == ConvertFormat.TXT2UMD)
                            combineUmd.Chapters.Add(Utility.TxtToSingleUmdChapter(files[i].FullName));
                        else
                            combineTxt.Append(Utility.GetUmdFileContent(files[i].FullName));

                        if (e != null)
                            e.Result = ++success;
                    }
                    catch (Exception)
                    { }
                    finally
                    {
                        if (OnBatchConvertProgress != null)
                            OnBatchConvertProgress(files.Length, i + 1);
                    }
                }

                // An empty savePath saves the merged file in the source folder. Path.Combine is
                // not used here, so the trailing backslash is added by hand before the file name
                // is appended.
                string spath = isSaveToOrigin ? sourcePath : savePath;
                // Forces a trailing backslash so the file name below is appended inside the
                // folder.
                spath = spath.EndsWith("\\") ? spath : spath + '\\';
                if (!Directory.Exists(spath))
                    Directory.CreateDirectory(spath);
                string ext = format == ConvertFormat.TXT2UMD ? "umd" : "txt";
                string newpath = string.Format("{0}{1}.{2}", spath, singleFileName, ext);
                int fileCount = 0;
                // Never overwrites an existing file: if "Book.umd" exists it tries "Book (1).umd",
                // then "Book (2).umd", and so on until a free name is found.
                while (File.Exists(newpath))
                    newpath = string.Format("{0}{1} ({2}).{3}", spath, singleFileName, ++fileCount, ext);

                if (format == ConvertFormat.TXT2UMD)
                    combineUmd.Save(newpath, true);
                else
                {
                    // Overwrite mode is harmless because the loop above already chose a path that
                    // does not exist; the caller's encoding controls the TXT output.
                    using (StreamWriter sw = new StreamWriter(newpath, false, encoding))
                    {
                        sw.Write(combineTxt);
                        sw.Flush();
                    }
                }

            }
            else
            {
                //不合并
                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        // An empty savePath writes each output beside its own source file, even in
                        // subfolders during a recursive search. Otherwise all outputs go into the
                        // single savePath folder.
                        string fileSavePath = isSaveToOrigin ? files[i].DirectoryName : savePath;
                        if (format == ConvertFormat.TXT2UMD)
                            Utility.TxtToUmd(files[i].FullName, fileSavePath);
                        else
                            Utility.UmdToTxt(files[i].FullName, fileSavePath, encoding);

                        if (e != null)
                            e.Result = ++success;
                    }
                    catch (Exception)
                    { }
                    finally
                    {
                        if (OnBatchConvertProgress != null)
                            OnBatchConvertProgress(files.Length, i + 1);
                    }
                }
            }

            return true;

        }

        /// <summary>
        /// Windows文件名排序方法
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int StrCmpLogicalW(String x, String y);


        /// <summary>
        /// Any format other than TXT2UMD searches for "*.umd".
        /// </summary>
        private static string GetSearchPattern(ConvertFormat format)
        {
            return format == ConvertFormat.TXT2UMD ? "*.txt" : "*.umd";
        }

        #endregion
    }
}
