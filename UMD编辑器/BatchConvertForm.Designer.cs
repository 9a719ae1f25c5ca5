namespace UMD编辑器
{
    partial class BatchConvertForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSource = new System.Windows.Forms.Label();
            this.textBoxSource = new System.Windows.Forms.TextBox();
            this.buttonBrowseSource = new System.Windows.Forms.Button();
            this.checkBoxSubFolder = new System.Windows.Forms.CheckBox();
            this.radioButtonTxtToUmd = new System.Windows.Forms.RadioButton();
            this.radioButtonUmdToTxt = new System.Windows.Forms.RadioButton();
            this.labelEncoding = new System.Windows.Forms.Label();
            this.comboBoxEncoding = new System.Windows.Forms.ComboBox();
            this.labelSave = new System.Windows.Forms.Label();
            this.textBoxSave = new System.Windows.Forms.TextBox();
            this.buttonBrowseSave = new System.Windows.Forms.Button();
            this.labelSaveTip = new System.Windows.Forms.Label();
            this.checkBoxCombine = new System.Windows.Forms.CheckBox();
            this.textBoxCombineName = new System.Windows.Forms.TextBox();
            this.progressBarConvert = new System.Windows.Forms.ProgressBar();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.backgroundWorkerConvert = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // labelSource
            // 
            this.labelSource.AutoSize = true;
            this.labelSource.Location = new System.Drawing.Point(12, 17);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(60, 12);
            this.labelSource.TabIndex = 0;
            this.labelSource.Text = "源文件夹：";
            // 
            // textBoxSource
            // 
            this.textBoxSource.Location = new System.Drawing.Point(95, 14);
            this.textBoxSource.Name = "textBoxSource";
            this.textBoxSource.Size = new System.Drawing.Size(250, 21);
            this.textBoxSource.TabIndex = 1;
            // 
            // buttonBrowseSource
            // 
            this.buttonBrowseSource.Location = new System.Drawing.Point(351, 12);
            this.buttonBrowseSource.Name = "buttonBrowseSource";
            this.buttonBrowseSource.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseSource.TabIndex = 2;
            this.buttonBrowseSource.Text = "浏览...";
            this.buttonBrowseSource.UseVisualStyleBackColor = true;
            this.buttonBrowseSource.Click += new System.EventHandler(this.buttonBrowseSource_Click);
            // 
            // checkBoxSubFolder
            // 
            this.checkBoxSubFolder.AutoSize = true;
            this.checkBoxSubFolder.Location = new System.Drawing.Point(95, 44);
            this.checkBoxSubFolder.Name = "checkBoxSubFolder";
            this.checkBoxSubFolder.Size = new System.Drawing.Size(96, 16);
            this.checkBoxSubFolder.TabIndex = 3;
            this.checkBoxSubFolder.Text = "包含子文件夹";
            this.checkBoxSubFolder.UseVisualStyleBackColor = true;
            // 
            // radioButtonTxtToUmd
            // 
            this.radioButtonTxtToUmd.AutoSize = true;
            this.radioButtonTxtToUmd.Checked = true;
            this.radioButtonTxtToUmd.Location = new System.Drawing.Point(95, 68);
            this.radioButtonTxtToUmd.Name = "radioButtonTxtToUmd";
            this.radioButtonTxtToUmd.Size = new System.Drawing.Size(71, 16);
            this.radioButtonTxtToUmd.TabIndex = 4;
            this.radioButtonTxtToUmd.TabStop = true;
            this.radioButtonTxtToUmd.Text = "TXT转UMD";
            this.radioButtonTxtToUmd.UseVisualStyleBackColor = true;
            this.radioButtonTxtToUmd.CheckedChanged += new System.EventHandler(this.radioButtonTxtToUmd_CheckedChanged);
            // 
            // radioButtonUmdToTxt
            // 
            this.radioButtonUmdToTxt.AutoSize = true;
            this.radioButtonUmdToTxt.Location = new System.Drawing.Point(190, 68);
            this.radioButtonUmdToTxt.Name = "radioButtonUmdToTxt";
            this.radioButtonUmdToTxt.Size = new System.Drawing.Size(71, 16);
            this.radioButtonUmdToTxt.TabIndex = 5;
            this.radioButtonUmdToTxt.Text = "UMD转TXT";
            this.radioButtonUmdToTxt.UseVisualStyleBackColor = true;
            // 
            // labelEncoding
            // 
            this.labelEncoding.AutoSize = true;
            this.labelEncoding.Location = new System.Drawing.Point(12, 95);
            this.labelEncoding.Name = "labelEncoding";
            this.labelEncoding.Size = new System.Drawing.Size(60, 12);
            this.labelEncoding.TabIndex = 6;
            this.labelEncoding.Text = "TXT编码：";
            // 
            // comboBoxEncoding
            // 
            this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncoding.Enabled = false;
            this.comboBoxEncoding.Items.AddRange(new object[] {
            "UTF-8",
            "GB2312",
            "Unicode"});
            this.comboBoxEncoding.Location = new System.Drawing.Point(95, 92);
            this.comboBoxEncoding.Name = "comboBoxEncoding";
            this.comboBoxEncoding.Size = new System.Drawing.Size(120, 20);
            this.comboBoxEncoding.TabIndex = 7;
            // 
            // labelSave
            // 
            this.labelSave.AutoSize = true;
            this.labelSave.Location = new System.Drawing.Point(12, 125);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(60, 12);
            this.labelSave.TabIndex = 8;
            this.labelSave.Text = "保存到：";
            // 
            // textBoxSave
            // 
            this.textBoxSave.Location = new System.Drawing.Point(95, 122);
            this.textBoxSave.Name = "textBoxSave";
            this.textBoxSave.Size = new System.Drawing.Size(250, 21);
            this.textBoxSave.TabIndex = 9;
            // 
            // buttonBrowseSave
            // 
            this.buttonBrowseSave.Location = new System.Drawing.Point(351, 120);
            this.buttonBrowseSave.Name = "buttonBrowseSave";
            this.buttonBrowseSave.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseSave.TabIndex = 10;
            this.buttonBrowseSave.Text = "浏览...";
            this.buttonBrowseSave.UseVisualStyleBackColor = true;
            this.buttonBrowseSave.Click += new System.EventHandler(this.buttonBrowseSave_Click);
            // 
            // labelSaveTip
            // 
            this.labelSaveTip.AutoSize = true;
            this.labelSaveTip.Location = new System.Drawing.Point(95, 147);
            this.labelSaveTip.Name = "labelSaveTip";
            this.labelSaveTip.Size = new System.Drawing.Size(60, 12);
            this.labelSaveTip.TabIndex = 11;
            this.labelSaveTip.Text = "（为空则保存到各源文件所在的文件夹）";
            // 
            // checkBoxCombine
            // 
            this.checkBoxCombine.AutoSize = true;
            this.checkBoxCombine.Location = new System.Drawing.Point(12, 172);
            this.checkBoxCombine.Name = "checkBoxCombine";
            this.checkBoxCombine.Size = new System.Drawing.Size(168, 16);
            this.checkBoxCombine.TabIndex = 12;
            this.checkBoxCombine.Text = "合并为一个文件，文件名：";
            this.checkBoxCombine.UseVisualStyleBackColor = true;
            // 
            // textBoxCombineName
            // 
            this.textBoxCombineName.Location = new System.Drawing.Point(186, 170);
            this.textBoxCombineName.Name = "textBoxCombineName";
            this.textBoxCombineName.Size = new System.Drawing.Size(159, 21);
            this.textBoxCombineName.TabIndex = 13;
            // 
            // progressBarConvert
            // 
            this.progressBarConvert.Location = new System.Drawing.Point(12, 205);
            this.progressBarConvert.Name = "progressBarConvert";
            this.progressBarConvert.Size = new System.Drawing.Size(414, 20);
            this.progressBarConvert.TabIndex = 14;
            // 
            // buttonConvert
            // 
            this.buttonConvert.Location = new System.Drawing.Point(270, 236);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(75, 23);
            this.buttonConvert.TabIndex = 15;
            this.buttonConvert.Text = "开始转换";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(351, 236);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 16;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // folderBrowserDialog
            // 
            // 
            // backgroundWorkerConvert
            // 
            this.backgroundWorkerConvert.WorkerReportsProgress = true;
            this.backgroundWorkerConvert.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerConvert_DoWork);
            this.backgroundWorkerConvert.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerConvert_ProgressChanged);
            this.backgroundWorkerConvert.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerConvert_RunWorkerCompleted);
            // 
            // BatchConvertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 271);
            this.Controls.Add(this.labelSource);
            this.Controls.Add(this.textBoxSource);
            this.Controls.Add(this.buttonBrowseSource);
            this.Controls.Add(this.checkBoxSubFolder);
            this.Controls.Add(this.radioButtonTxtToUmd);
            this.Controls.Add(this.radioButtonUmdToTxt);
            this.Controls.Add(this.labelEncoding);
            this.Controls.Add(this.comboBoxEncoding);
            this.Controls.Add(this.labelSave);
            this.Controls.Add(this.textBoxSave);
            this.Controls.Add(this.buttonBrowseSave);
            this.Controls.Add(this.labelSaveTip);
            this.Controls.Add(this.checkBoxCombine);
            this.Controls.Add(this.textBoxCombineName);
            this.Controls.Add(this.progressBarConvert);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchConvertForm";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量转换";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.TextBox textBoxSource;
        private System.Windows.Forms.Button buttonBrowseSource;
        private System.Windows.Forms.CheckBox checkBoxSubFolder;
        private System.Windows.Forms.RadioButton radioButtonTxtToUmd;
        private System.Windows.Forms.RadioButton radioButtonUmdToTxt;
        private System.Windows.Forms.Label labelEncoding;
        private System.Windows.Forms.ComboBox comboBoxEncoding;
        private System.Windows.Forms.Label labelSave;
        private System.Windows.Forms.TextBox textBoxSave;
        private System.Windows.Forms.Button buttonBrowseSave;
        private System.Windows.Forms.Label labelSaveTip;
        private System.Windows.Forms.CheckBox checkBoxCombine;
        private System.Windows.Forms.TextBox textBoxCombineName;
        private System.Windows.Forms.ProgressBar progressBarConvert;
        private System.Windows.Forms.Button buttonConvert;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.ComponentModel.BackgroundWorker backgroundWorkerConvert;
    }
}
