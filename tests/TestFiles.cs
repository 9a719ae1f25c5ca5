/*
 * Builds each test's files on disk: a fresh temp folder, UTF-8 text files, and books saved through
 * UMDFile and read back with Read. Parallel test runs are turned off for the whole assembly.
 */
using System;
using System.IO;
using System.Text;
using umdlib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Makes a new folder under the temp folder for each test, with text files and books in it.
    /// </summary>
    internal static class TestFiles
    {
        public static string NewFolder()
        {
            // The GUID in N format is 32 hex digits without dashes, which gives each call its own
            // folder.
            string folder = Path.Combine(Path.GetTempPath(), "umdtests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Txt(string folder, string name, string content)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name + ".txt");
            // UTF8Encoding(false) writes no byte order mark, so the file holds only the content
            // bytes.
            File.WriteAllText(path, content, new UTF8Encoding(false));
            return path;
        }

        public static string Book(string folder, string name, params string[] titlesAndContents)
        {
            UMDFile book = new UMDFile { Title = name, Author = "作者" };
            // Arguments come as title and content pairs. With none the book has no chapters, and
            // an odd count throws at i + 1.
            for (int i = 0; i < titlesAndContents.Length; i += 2)
            {
                book.Chapters.Add(new Chapter(titlesAndContents[i], titlesAndContents[i + 1]));
            }
            string path = Path.Combine(folder, name + ".umd");
            book.Save(path, true);
            return path;
        }

        public static UMDFile Read(string path)
        {
            UMDFile book = new UMDFile();
            book.Read(path);
            return book;
        }
    }
}
