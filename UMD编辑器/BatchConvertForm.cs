/*
 * Runs batch TXT/UMD conversion of a folder on a BackgroundWorker so the window stays responsive.
 * The click handler validates the inputs, disables the Convert button and packs the settings into
 * an object array. DoWork unpacks that array by index, hooks the converter's progress event to
 * ReportProgress and runs the conversion. The completion handler re-enables the button and reports
 * either the error or the file count.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace UMD编辑器
{
    /// <summary>
    /// 批量转换：在后台将文件夹中的txt文件转为umd文件，或将umd文件转为txt文件
    /// </summary>
    public partial class BatchConvertForm : Form
    {
        public BatchConvertForm()
        {
            InitializeComponent();
            // Selecting the first item ensures comboBoxEncoding.Text is never empty when
            // buttonConvert_Click reads it, even while the box is disabled.
            this.comboBoxEncoding.SelectedIndex = 0;
        }

        private void buttonBrowseSource_Click(object sender, EventArgs e)
        {
            // Both browse buttons share one dialog, so its SelectedPath from the last pick becomes
            // the starting folder for the next.
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBoxSource.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonBrowseSave_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBoxSave.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        private void radioButtonTxtToUmd_CheckedChanged(object sender, EventArgs e)
        {
            // 只有umd转txt时才需要选择txt编码
            this.comboBoxEncoding.Enabled = !this.radioButtonTxtToUmd.Checked;
        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws if the worker is already running, so a second start is ignored
            // here.
            if (this.backgroundWorkerConvert.IsBusy)
            {
                return;
            }
            string sourcePath = this.textBoxSource.Text.Trim();
            ConvertFormat format = this.radioButtonTxtToUmd.Checked ? ConvertFormat.From_Txt_To_UMD : ConvertFormat.From_UMD_To_Txt;
            SearchOption searchOption = this.checkBoxSubFolder.Checked ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            if (sourcePath.Length == 0)
            {
                MessageBox.Show("请选择源文件夹！");
                return;
            }
            // Checked after the empty-path test, so counting files only runs on a non-empty path.
            if (BatchConvert.GetSourceFileCount(sourcePath, searchOption, format) == 0)
            {
                MessageBox.Show("源文件夹中没有可转换的文件！");
                return;
            }
            // Combining needs both a save folder and a file name; without combining, an empty save
            // folder is allowed.
            if (this.checkBoxCombine.Checked && (this.textBoxSave.Text.Trim().Length == 0 || this.textBoxCombineName.Text.Trim().Length == 0))
            {
                MessageBox.Show("合并为一个文件时，请选择保存文件夹并输入文件名！");
                return;
            }
            this.buttonConvert.Enabled = false;
            this.progressBarConvert.Value = 0;
            // Array order must match the indexed casts in DoWork: source, search option, format,
            // save folder, encoding, combine flag, combine name.
            this.backgroundWorkerConvert.RunWorkerAsync(new object[] { sourcePath, searchOption, format, this.textBoxSave.Text.Trim(),
                Encoding.GetEncoding(this.comboBoxEncoding.Text), this.checkBoxCombine.Checked, this.textBoxCombineName.Text.Trim() });
        }

        private void backgroundWorkerConvert_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            BatchConvert batchConvert = new BatchConvert();
            // Integer arithmetic gives whole percentages: with total 3 and current 1, (1 * 100) /
            // 3 = 33.
            batchConvert.OnBatchConvertProgress += (total, current) => this.backgroundWorkerConvert.ReportProgress((int)(current * 100 / total));
            // Result starts at 0 and e is handed to Convert; whatever e.Result holds when DoWork
            // returns is the count shown at completion.
            e.Result = 0;
            batchConvert.Convert((string)args[0], (SearchOption)args[1], (ConvertFormat)args[2], (string)args[3], e,
                (Encoding)args[4], (bool)args[5], (string)args[6]);
        }

        private void backgroundWorkerConvert_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBarConvert.Value = e.ProgressPercentage;
        }

        private void backgroundWorkerConvert_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enabled before the error check so the button comes back whether or not the work
            // failed.
            this.buttonConvert.Enabled = true;
            if (e.Error != null)
            {
                // An exception thrown in DoWork arrives here as e.Error and is shown instead of
                // the count.
                MessageBox.Show(e.Error.Message);
                return;
            }
            MessageBox.Show("转换完成，共转换了" + e.Result + "个文件！");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
