/*
 * Edits a UMDFile's metadata and cover in a dialog. On load, every text box and the picture box
 * are filled from the UMDFile property, which must be set before the form loads. The OK click
 * writes the boxes and the held cover bytes back onto that same object. The cover is kept as raw
 * bytes beside the displayed image, so what is written back is the file as chosen, not a
 * re-encoded image.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace umdlib
{
    /// <summary>
    /// 编辑UMD文件的封面信息：书名、作者、日期、类别、出版商、销售商和封面图片
    /// </summary>
    public partial class FileProtertyForm : Form
    {
        /// <summary>
        /// Raw cover bytes last accepted by SetCover; null means no cover.
        /// </summary>
        private byte[] _cover;

        public FileProtertyForm()
        {
            InitializeComponent();
        }

        public UMDFile UMDFile { get; set; }

        private void FileProtertyForm_Load(object sender, EventArgs e)
        {
            this.textBoxTitle.Text = this.UMDFile.Title;
            this.textBoxAuthor.Text = this.UMDFile.Author;
            this.textBoxYear.Text = this.UMDFile.Year;
            this.textBoxMonth.Text = this.UMDFile.Month;
            this.textBoxDay.Text = this.UMDFile.Day;
            this.textBoxKind.Text = this.UMDFile.Kind;
            this.textBoxPublisher.Text = this.UMDFile.Publisher;
            this.textBoxVendor.Text = this.UMDFile.Vendor;
            SetCover(this.UMDFile.Cover);
        }

        private void buttonChooseCover_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from reading or decoding the chosen file are caught below and shown
                // as a message, and the current cover stays as it was.
                if (this.openFileDialogCover.ShowDialog() == DialogResult.OK)
                {
                    SetCover(File.ReadAllBytes(this.openFileDialogCover.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The image is assigned before the field, so if decoding throws, both the picture box and
        /// the saved bytes keep their previous values.
        /// </summary>
        private void SetCover(byte[] cover)
        {
            // 先解码为图片，不是图片的文件在此处被拒绝
            this.pictureBoxCover.Image = cover == null ? null : Image.FromStream(new MemoryStream(cover));
            this._cover = cover;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.UMDFile.Title = this.textBoxTitle.Text;
            this.UMDFile.Author = this.textBoxAuthor.Text;
            this.UMDFile.Year = this.textBoxYear.Text;
            this.UMDFile.Month = this.textBoxMonth.Text;
            this.UMDFile.Day = this.textBoxDay.Text;
            this.UMDFile.Kind = this.textBoxKind.Text;
            this.UMDFile.Publisher = this.textBoxPublisher.Text;
            this.UMDFile.Vendor = this.textBoxVendor.Text;
            this.UMDFile.Cover = this._cover;
        }
    }
}
