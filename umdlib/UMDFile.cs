/*
 * Reads and writes UMD text e-books. After a 4-byte magic number, a book is a run of '#' function
 * blocks, each with an id and a small body, and '$' data blocks whose larger payloads are tied to
 * a function block by a shared check number. Read gathers the metadata, the chapter offset and
 * title tables, the cover and the compressed text pieces, then cuts the joined text into Chapters.
 * Save builds the same tables from Chapters and assembles every block in memory before writing the
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace umdlib
{
    /// <summary>
    /// UMD文本电子书：读取和保存UMD文件
    /// </summary>
    public class UMDFile
    {
        #region 常量

        private const uint MAGIC = 0xDE9A9B89;
        /// <summary>
        /// Size in bytes of each uncompressed text piece; because it is even, a UTF-16 character is
        /// never split across pieces.
        /// </summary>
        private const int PIECE_SIZE = 0x8000;
        private const ushort ID_HEADER = 0x01;
        private const ushort ID_TITLE = 0x02;
        private const ushort ID_CONTENT_LENGTH = 0x0B;
        private const ushort ID_END = 0x0C;
        private const ushort ID_PIECE_INDEX = 0x81;
        private const ushort ID_COVER = 0x82;
        private const ushort ID_CHAPTER_OFFSETS = 0x83;
        private const ushort ID_CHAPTER_TITLES = 0x84;
        private const char PARAGRAPH_SEPARATOR = '\u2029';

        #endregion

        #region 公共属性

        public string Title { get; set; }
        public string Author { get; set; }
        public string Year { get; set; }
        public string Month { get; set; }
        public string Day { get; set; }
        public string Kind { get; set; }
        public string Publisher { get; set; }
        public string Vendor { get; set; }

        /// <summary>
        /// 封面图片文件的内容（JPEG），没有封面时为null
        /// </summary>
        public byte[] Cover { get; set; }

        public ChapterCollection Chapters { get; private set; }

        #endregion

        public UMDFile()
        {
            this.Chapters = new ChapterCollection();
            SetMetadata(new string[8]);
        }

        #region 读取

        public void Read(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            string[] metadata = new string[8];
            // Check numbers announced by function blocks, held as long with -1 meaning not seen; a
            // uint check read from a data block widens to 0 through 4294967295 and so never
            // matches -1.
            long offsetsCheck = -1, titlesCheck = -1, indexCheck = -1, coverCheck = -1;
            byte[] offsets = new byte[0], titles = new byte[0], cover = null;
            MemoryStream text = new MemoryStream();
            bool isTextBook = false;
            using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
            {
                if (data.Length < 4 || reader.ReadUInt32() != MAGIC)
                {
                    throw new InvalidDataException("该文件不是UMD文件！");
                }
                while (reader.BaseStream.Position < data.Length)
                {
                    byte kind = reader.ReadByte();
                    if (kind == '#')
                    {
                        // Function block layout: a 2-byte id, a flag byte that is skipped here,
                        // then a length byte that counts the 5 header bytes, so a length of 13
                        // leaves an 8-byte body.
                        ushort id = reader.ReadUInt16();
                        reader.ReadByte();
                        byte[] body = reader.ReadBytes(reader.ReadByte() - 5);
                        if (id == ID_HEADER)
                        {
                            isTextBook = body[0] == 0x01;
                        }
                        else if (id >= ID_TITLE && id < ID_TITLE + metadata.Length)
                        {
                            // Ids 2 through 9 fill the eight metadata slots, in the order Title,
                            // Author, Year, Month, Day, Kind, Publisher, Vendor, as UTF-16 text.
                            metadata[id - ID_TITLE] = Encoding.Unicode.GetString(body);
                        }
                        else if (id == ID_CHAPTER_OFFSETS)
                        {
                            offsetsCheck = BitConverter.ToUInt32(body, 0);
                        }
                        else if (id == ID_CHAPTER_TITLES)
                        {
                            titlesCheck = BitConverter.ToUInt32(body, 0);
                        }
                        else if (id == ID_PIECE_INDEX)
                        {
                            indexCheck = BitConverter.ToUInt32(body, 0);
                        }
                        else if (id == ID_COVER)
                        {
                            // The cover body starts with an image-type byte, so its check number
                            // is read from offset 1.
                            coverCheck = BitConverter.ToUInt32(body, 1);
                        }
                    }
                    else if (kind == '$' && isTextBook)
                    {
                        // Data block layout: a 4-byte check, then a 4-byte length that counts the
                        // 9 header bytes. Data blocks are accepted only after the header has
                        // marked a text book; any other leading byte throws.
                        uint check = reader.ReadUInt32();
                        byte[] body = reader.ReadBytes((int)reader.ReadUInt32() - 9);
                        if (check == offsetsCheck)
                        {
                            offsets = body;
                        }
                        else if (check == titlesCheck)
                        {
                            titles = body;
                        }
                        else if (check == coverCheck)
                        {
                            cover = body;
                        }
                        else if (check != indexCheck)
                        {
                            // A data block whose check matches none of the announced tables is
                            // taken as a text piece and appended in file order; the piece index
                            // block is passed over through its check.
                            Decompress(body, text);
                        }
                    }
                    else
                    {
                        throw new InvalidDataException("该文件不是UMD文本格式的电子书！");
                    }
                }
            }
            if (!isTextBook)
            {
                throw new InvalidDataException("该文件不是UMD文本格式的电子书！");
            }

            SetMetadata(metadata);
            this.Cover = cover;
            this.Chapters.Clear();
            // U+2029 and '\n' are each one UTF-16 unit, so the replacement keeps character
            // positions valid for the offsets below.
            string content = Encoding.Unicode.GetString(text.ToArray()).Replace(PARAGRAPH_SEPARATOR, '\n');
            // The offset table holds one 4-byte byte position per chapter; the title table holds a
            // length byte followed by that many UTF-16 bytes per chapter.
            int count = offsets.Length / 4;
            for (int i = 0, titlePos = 0; i < count; i++)
            {
                string title = Encoding.Unicode.GetString(titles, titlePos + 1, titles[titlePos]);
                titlePos += titles[titlePos] + 1;
                // Byte offsets are halved to character indexes and clamped to the text length.
                // With offsets 0 and 200 and 300 characters of text, chapter 0 gets characters
                // 0–99 and chapter 1 gets 100–299. An end before its start yields an empty
                // chapter.
                int start = Math.Min(content.Length, (int)BitConverter.ToUInt32(offsets, i * 4) / 2);
                int end = i + 1 < count ? Math.Min(content.Length, (int)BitConverter.ToUInt32(offsets, i * 4 + 4) / 2) : content.Length;
                this.Chapters.Add(new Chapter(title, content.Substring(start, Math.Max(0, end - start))));
            }
        }

        private static void Decompress(byte[] piece, Stream output)
        {
            // 跳过2字节的zlib头，末尾的Adler-32校验不参与解压
            using (DeflateStream deflate = new DeflateStream(new MemoryStream(piece, 2, piece.Length - 2), CompressionMode.Decompress))
            {
                deflate.CopyTo(output);
            }
        }

        private void SetMetadata(string[] metadata)
        {
            this.Title = metadata[0] ?? string.Empty;
            this.Author = metadata[1] ?? string.Empty;
            this.Year = metadata[2] ?? string.Empty;
            this.Month = metadata[3] ?? string.Empty;
            this.Day = metadata[4] ?? string.Empty;
            this.Kind = metadata[5] ?? string.Empty;
            this.Publisher = metadata[6] ?? string.Empty;
            this.Vendor = metadata[7] ?? string.Empty;
        }

        #endregion

        #region 保存

        public void Save(string path, bool overwrite)
        {
            // The existence check runs first, but the file is written only at the end from a
            // memory buffer, so an exception while building the blocks leaves the target
            // untouched.
            if (!overwrite && File.Exists(path))
            {
                throw new IOException("文件 " + path + " 已存在！");
            }
            Random random = new Random();
            MemoryStream offsets = new MemoryStream();
            MemoryStream titles = new MemoryStream();
            StringBuilder text = new StringBuilder();
            foreach (Chapter chapter in this.Chapters)
            {
                // Each chapter's offset is recorded before its text is appended, as a byte
                // position; after chapters of 50 and 30 characters, the third offset is 160.
                offsets.Write(BitConverter.GetBytes((uint)text.Length * 2), 0, 4);
                // Titles are cut to 127 characters, at most 254 UTF-16 bytes, so each length fits
                // its single prefix byte.
                byte[] title = Encoding.Unicode.GetBytes(Fit(chapter.Title, 127));
                titles.WriteByte((byte)title.Length);
                titles.Write(title, 0, title.Length);
                text.Append((chapter.Content ?? string.Empty).Replace('\n', PARAGRAPH_SEPARATOR));
            }
            byte[] content = Encoding.Unicode.GetBytes(text.ToString());

            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(MAGIC);
                // The header body's first byte 0x01 is what Read requires to treat the book as
                // text; two random bytes follow it.
                WriteFunction(writer, ID_HEADER, 0, new byte[] { 0x01, (byte)random.Next(256), (byte)random.Next(256) });
                string[] metadata = { Title, Author, Year, Month, Day, Kind, Publisher, Vendor };
                for (int i = 0; i < metadata.Length; i++)
                {
                    // Metadata is cut to 125 characters, at most 250 bytes, so the block length
                    // (data plus 5) stays within one byte.
                    WriteFunction(writer, (ushort)(ID_TITLE + i), 0, Encoding.Unicode.GetBytes(Fit(metadata[i], 125)));
                }
                WriteFunction(writer, ID_CONTENT_LENGTH, 0, BitConverter.GetBytes((uint)content.Length));
                WriteDataFunction(writer, ID_CHAPTER_OFFSETS, new byte[0], offsets.ToArray(), random);
                WriteDataFunction(writer, ID_CHAPTER_TITLES, new byte[0], titles.ToArray(), random);

                MemoryStream pieceChecks = new MemoryStream();
                // Content is compressed in 32768-byte slices, each in its own data block with a
                // random check; 70000 bytes give slices of 32768, 32768 and 4464, and empty
                // content writes no pieces.
                for (int start = 0; start < content.Length; start += PIECE_SIZE)
                {
                    uint check = (uint)random.Next();
                    WriteData(writer, check, Compress(content, start, Math.Min(PIECE_SIZE, content.Length - start)));
                    pieceChecks.Write(BitConverter.GetBytes(check), 0, 4);
                }
                // The index listing the checks of all pieces follows the pieces.
                WriteDataFunction(writer, ID_PIECE_INDEX, new byte[0], pieceChecks.ToArray(), random);
                if (this.Cover != null)
                {
                    // 图片类型1为JPEG
                    WriteDataFunction(writer, ID_COVER, new byte[] { 0x01 }, this.Cover, random);
                }
                // The end block is itself 9 bytes long, so the value written equals the length of
                // the finished file.
                WriteFunction(writer, ID_END, 1, BitConverter.GetBytes((uint)stream.Length + 9));
                writer.Flush();
                File.WriteAllBytes(path, stream.ToArray());
            }
        }

        private static string Fit(string value, int maxLength)
        {
            value = value ?? string.Empty;
            return value.Length > maxLength ? value.Substring(0, maxLength) : value;
        }

        /// <summary>
        /// The length byte counts the 5 header bytes, so data must be at most 250 bytes for the
        /// cast to hold the true length.
        /// </summary>
        private static void WriteFunction(BinaryWriter writer, ushort id, byte flag, byte[] data)
        {
            writer.Write((byte)'#');
            writer.Write(id);
            writer.Write(flag);
            writer.Write((byte)(data.Length + 5));
            writer.Write(data);
        }

        /// <summary>
        /// 写入一个功能块及其后所属的数据块，两者以同一个随机校验数关联
        /// </summary>
        private static void WriteDataFunction(BinaryWriter writer, ushort id, byte[] prefix, byte[] data, Random random)
        {
            // The function body is the prefix followed by the 4-byte check, which is where Read
            // looks for it: at offset 0 for an empty prefix, and at offset 1 after the cover's
            // type byte.
            uint check = (uint)random.Next();
            List<byte> functionData = new List<byte>(prefix);
            functionData.AddRange(BitConverter.GetBytes(check));
            WriteFunction(writer, id, 1, functionData.ToArray());
            WriteData(writer, check, data);
        }

        private static void WriteData(BinaryWriter writer, uint check, byte[] data)
        {
            writer.Write((byte)'$');
            writer.Write(check);
            writer.Write((uint)data.Length + 9);
            writer.Write(data);
        }

        private static byte[] Compress(byte[] data, int offset, int count)
        {
            using (MemoryStream output = new MemoryStream())
            {
                // The output is a zlib stream: a 2-byte header, raw deflate data, then the
                // Adler-32 of the uncompressed slice in big-endian order.
                output.WriteByte(0x78);
                output.WriteByte(0x9C);
                // leaveOpen keeps output usable after the deflate stream is disposed, and
                // disposing is what flushes the last compressed bytes.
                using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
                {
                    deflate.Write(data, offset, count);
                }
                // Adler-32 over the same slice: for the bytes 1 and 2, the sums end at a = 4 and b
                // = 6, giving 0x00060004.
                uint a = 1, b = 0;
                for (int i = offset; i < offset + count; i++)
                {
                    a = (a + data[i]) % 65521;
                    b = (b + a) % 65521;
                }
                uint adler = (b << 16) | a;
                output.Write(new byte[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
                return output.ToArray();
            }
        }

        #endregion
    }
}
