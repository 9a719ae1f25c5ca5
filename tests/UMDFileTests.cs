/*
 * Checks UMDFile against the UMD layout: a full book saved and read back, the exact bytes at both
 * ends of a saved file, a file assembled by hand, refusal of files that are not text books, and
 * refusal to overwrite. Function and Data append the layout's two record kinds to a byte list, and
 * the hand-built test chains them in file order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using umdlib;
using Xunit;

namespace Tests
{
    public class UMDFileTests
    {
        private static string TempPath(string name)
        {
            return Path.Combine(TestFiles.NewFolder(), name);
        }

        [Fact]
        public void SavedBookReadsBackWithMetadataCoverAndLongText()
        {
            string path = TempPath("书.umd");
            UMDFile book = new UMDFile { Title = "三国演义", Author = "罗贯中", Year = "2026", Month = "12", Day = "14", Kind = "小说", Publisher = "出版社", Vendor = "书店" };
            book.Cover = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };
            // 3000 copies of an 8-character line give 24,000 characters, far longer than the other
            // chapters.
            string longText = new StringBuilder().Insert(0, "滚滚长江东逝水\n", 3000).ToString();
            book.Chapters.Add(new Chapter("第一回 宴桃园", "话说天下大势，\n分久必合。"));
            book.Chapters.Add(new Chapter("第二回", longText));
            book.Chapters.Add(new Chapter("第三回", "完"));
            // true lets Save replace an existing file; with false, Save throws IOException and
            // leaves the file untouched, as the last test shows.
            book.Save(path, true);

            UMDFile read = new UMDFile();
            read.Read(path);
            Assert.Equal(new[] { "三国演义", "罗贯中", "2026", "12", "14", "小说", "出版社", "书店" },
                new[] { read.Title, read.Author, read.Year, read.Month, read.Day, read.Kind, read.Publisher, read.Vendor });
            Assert.Equal(book.Cover, read.Cover);
            Assert.Equal(new List<string> { "第一回 宴桃园", "第二回", "第三回" }, read.Chapters.ChapterTitles);
            Assert.Equal("话说天下大势，\n分久必合。", read.Chapters[0].Content);
            Assert.Equal(longText, read.Chapters[1].Content);
            Assert.Equal("完", read.Chapters[2].Content);
        }

        [Fact]
        public void SavedFileStartsWithMagicAndTextHeaderAndEndsWithItsLength()
        {
            string path = TempPath("a.umd");
            UMDFile book = new UMDFile { Title = "t" };
            book.Chapters.Add(new Chapter("c", "x"));
            book.Save(path, true);
            byte[] data = File.ReadAllBytes(path);
            // After the four leading bytes comes function 0x01: '#', id 1 in two bytes, flag 0,
            // length 8 (a 5-byte header plus 3 data bytes), then its first data byte, 1.
            Assert.Equal(new byte[] { 0x89, 0x9B, 0x9A, 0xDE, (byte)'#', 0x01, 0x00, 0x00, 0x08, 0x01 }, SubArray(data, 0, 10));
            // The last 9 bytes are function 0x0C with flag 1 and length 9; its 4 data bytes hold
            // the total file length, which is checked next.
            Assert.Equal(new byte[] { (byte)'#', 0x0C, 0x00, 0x01, 0x09 }, SubArray(data, data.Length - 9, 5));
            Assert.Equal((uint)data.Length, BitConverter.ToUInt32(data, data.Length - 4));
        }

        [Fact]
        public void ReadsFileBuiltFromTheFormatDescription()
        {
            // Two chapters "甲\n乙" and "丙"; the text is one zlib piece holding a stored (uncompressed) deflate block.
            byte[] text = Encoding.Unicode.GetBytes("甲\u2029乙丙");
            // After the two leading bytes, a stored block gives LEN and its one's complement NLEN,
            // low byte first. The 8-byte text gives 08 00 and F7 FF; the high byte is fixed at
            // zero, so this only holds for texts under 256 bytes.
            List<byte> piece = new List<byte> { 0x78, 0x01, 0x01, (byte)text.Length, 0x00, (byte)~text.Length, 0xFF };
            piece.AddRange(text);
            uint a = 1, b = 0;
            // Adler-32 of the uncompressed text, the checksum zlib appends, written high byte
            // first.
            foreach (byte x in text) { a = (a + x) % 65521; b = (b + a) % 65521; }
            piece.AddRange(new[] { (byte)(b >> 8), (byte)b, (byte)(a >> 8), (byte)a });

            List<byte> file = new List<byte> { 0x89, 0x9B, 0x9A, 0xDE };
            Function(file, 0x01, 0, new byte[] { 0x01, 0x34, 0x12 });
            Function(file, 0x02, 0, Encoding.Unicode.GetBytes("书名"));
            Function(file, 0x03, 0, Encoding.Unicode.GetBytes("作者"));
            Function(file, 0x0B, 0, BitConverter.GetBytes((uint)text.Length));
            // Each flag-1 function carries a number that the following data block repeats as its
            // check value: 11, 22 and 44 here.
            Function(file, 0x83, 1, BitConverter.GetBytes(11u));
            // The second value, 6, is the UTF-16 byte length of 甲, U+2029 and 乙, the point where 丙
            // starts.
            Data(file, 11, BitConverter.GetBytes(0u), BitConverter.GetBytes(6u));
            Function(file, 0x84, 1, BitConverter.GetBytes(22u));
            // Each title follows a byte that gives its UTF-16 length: 4 for 一章, 2 for 二.
            Data(file, 22, new byte[] { 4 }, Encoding.Unicode.GetBytes("一章"), new byte[] { 2 }, Encoding.Unicode.GetBytes("二"));
            Data(file, 33, piece.ToArray());
            Function(file, 0xF1, 0, new byte[16]);
            Function(file, 0x81, 1, BitConverter.GetBytes(44u));
            // This block for 0x81 holds 33, the check value given to the text piece above.
            Data(file, 44, BitConverter.GetBytes(33u));
            // The closing function is 9 bytes long, so file.Count + 9 is the length of the
            // finished file.
            Function(file, 0x0C, 1, BitConverter.GetBytes((uint)file.Count + 9));
            string path = TempPath("spec.umd");
            File.WriteAllBytes(path, file.ToArray());

            UMDFile read = new UMDFile();
            read.Read(path);
            Assert.Equal("书名", read.Title);
            Assert.Equal("作者", read.Author);
            Assert.Null(read.Cover);
            Assert.Equal(new List<string> { "一章", "二" }, read.Chapters.ChapterTitles);
            Assert.Equal("甲\n乙", read.Chapters[0].Content);
            Assert.Equal("丙", read.Chapters[1].Content);
        }

        [Fact]
        public void RefusesFilesThatAreNotUmdTextBooks()
        {
            string txt = TempPath("a.umd");
            File.WriteAllText(txt, "plain text, not a book");
            Assert.Contains("不是UMD文件", Assert.Throws<InvalidDataException>(() => new UMDFile().Read(txt)).Message);

            List<byte> picture = new List<byte> { 0x89, 0x9B, 0x9A, 0xDE };
            // Same leading bytes as a text book, but the first data byte of function 0x01 is 2
            // instead of 1, which Read rejects with 不是UMD文本.
            Function(picture, 0x01, 0, new byte[] { 0x02, 0, 0 });
            string pictureBook = TempPath("p.umd");
            File.WriteAllBytes(pictureBook, picture.ToArray());
            Assert.Contains("不是UMD文本", Assert.Throws<InvalidDataException>(() => new UMDFile().Read(pictureBook)).Message);
        }

        [Fact]
        public void SaveWithoutOverwriteRefusesAnExistingFile()
        {
            string path = TempPath("old.umd");
            File.WriteAllText(path, "old");
            Assert.Throws<IOException>(() => new UMDFile().Save(path, false));
            Assert.Equal("old", File.ReadAllText(path));
        }

        private static void Function(List<byte> file, ushort id, byte flag, byte[] data)
        {
            file.Add((byte)'#');
            file.AddRange(BitConverter.GetBytes(id));
            file.Add(flag);
            // The length byte counts the whole record. '#', two id bytes, the flag and the length
            // byte make 5, so 3 data bytes give 8.
            file.Add((byte)(data.Length + 5));
            file.AddRange(data);
        }

        private static void Data(List<byte> file, uint check, params byte[][] parts)
        {
            // 9 covers '$', the 4-byte check and the 4-byte length; two uint parts give 9 + 8 =
            // 17.
            int length = 9;
            foreach (byte[] part in parts) length += part.Length;
            file.Add((byte)'$');
            file.AddRange(BitConverter.GetBytes(check));
            file.AddRange(BitConverter.GetBytes((uint)length));
            foreach (byte[] part in parts) file.AddRange(part);
        }

        private static byte[] SubArray(byte[] data, int start, int length)
        {
            byte[] result = new byte[length];
            Array.Copy(data, start, result, 0, length);
            return result;
        }
    }
}
