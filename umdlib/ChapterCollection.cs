/*
 * Keeps a book's chapters in order and adds listing of titles, copying, moving and merging.
 * Chapters are matched by reference, since Chapter defines no equality.
 */
using System.Collections.Generic;

namespace umdlib
{
    /// <summary>
    /// 按书本顺序排列的章节集合
    /// </summary>
    public class ChapterCollection : List<Chapter>
    {
        #region 公共属性

        public List<string> ChapterTitles
        {
            get { return this.ConvertAll(c => c.Title); }
        }

        #endregion

        #region 公共方法

        public List<Chapter> ToList()
        {
            return new List<Chapter>(this);
        }

        /// <summary>
        /// 移动章节，移动后该章节位于to处；to等于Count时移到末尾
        /// </summary>
        public void Move(int from, int to)
        {
            // The chapter is removed first, so to indexes the shorter list, and Min sends any
            // larger to to the end.
            Chapter chapter = this[from];
            this.RemoveAt(from);
            this.Insert(System.Math.Min(to, this.Count), chapter);
        }

        /// <summary>
        /// 将书中的所选章节按书本顺序合并为一个章节，放在其中第一章的位置
        /// </summary>
        /// <returns>合并后章节的位置，书中所选章节少于两个时为-1</returns>
        public int Merge(List<Chapter> chapters, string title)
        {
            // FindAll walks the book, so the result is in book order whatever order chapters has,
            // and a chapter listed twice counts once.
            List<Chapter> inBook = this.FindAll(chapters.Contains);
            if (inBook.Count < 2)
            {
                return -1;
            }
            int index = this.IndexOf(inBook[0]);
            string content = string.Join("\n", inBook.ConvertAll(c => c.Content));
            // Every removed chapter sits at or after index, so index still marks where the first
            // one was.
            this.RemoveAll(inBook.Contains);
            this.Insert(index, new Chapter(title, content));
            return index;
        }

        #endregion
    }
}
