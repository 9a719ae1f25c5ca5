namespace UMD编辑器
{
    partial class FindChapterForm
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
            this.labelChapterNumber = new System.Windows.Forms.Label();
            this.textBoxChapterNumber = new System.Windows.Forms.TextBox();
            this.buttonGoTo = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.buttonFind = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelChapterNumber
            // 
            this.labelChapterNumber.AutoSize = true;
            this.labelChapterNumber.Location = new System.Drawing.Point(12, 17);
            this.labelChapterNumber.Name = "labelChapterNumber";
            this.labelChapterNumber.Size = new System.Drawing.Size(60, 12);
            this.labelChapterNumber.TabIndex = 0;
            this.labelChapterNumber.Text = "章节号：";
            // 
            // textBoxChapterNumber
            // 
            this.textBoxChapterNumber.Location = new System.Drawing.Point(100, 14);
            this.textBoxChapterNumber.Name = "textBoxChapterNumber";
            this.textBoxChapterNumber.Size = new System.Drawing.Size(150, 21);
            this.textBoxChapterNumber.TabIndex = 1;
            // 
            // buttonGoTo
            // 
            this.buttonGoTo.Location = new System.Drawing.Point(262, 12);
            this.buttonGoTo.Name = "buttonGoTo";
            this.buttonGoTo.Size = new System.Drawing.Size(75, 23);
            this.buttonGoTo.TabIndex = 2;
            this.buttonGoTo.Text = "定位";
            this.buttonGoTo.UseVisualStyleBackColor = true;
            this.buttonGoTo.Click += new System.EventHandler(this.buttonGoTo_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(12, 47);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(60, 12);
            this.labelTitle.TabIndex = 3;
            this.labelTitle.Text = "章节名：";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(100, 44);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(150, 21);
            this.textBoxTitle.TabIndex = 4;
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(262, 42);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(75, 23);
            this.buttonFind.TabIndex = 5;
            this.buttonFind.Text = "查找下一个";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(262, 72);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FindChapterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(349, 107);
            this.Controls.Add(this.labelChapterNumber);
            this.Controls.Add(this.textBoxChapterNumber);
            this.Controls.Add(this.buttonGoTo);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindChapterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查找和定位章节";
            this.Load += new System.EventHandler(this.FindChapterForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelChapterNumber;
        private System.Windows.Forms.TextBox textBoxChapterNumber;
        private System.Windows.Forms.Button buttonGoTo;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.Button buttonClose;
    }
}
