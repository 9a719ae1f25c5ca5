/*
 * Holds one chapter's title and text as settable strings; the constructor stores both unchanged,
 * null included.
 */
namespace umdlib
{
    /// <summary>
    /// UMD书本中的一个章节，内容中的换行在内存中为"\n"
    /// </summary>
    public class Chapter
    {
        public Chapter(string title, string content)
        {
            this.Title = title;
            this.Content = content;
        }

        public string Title { get; set; }

        public string Content { get; set; }
    }
}
