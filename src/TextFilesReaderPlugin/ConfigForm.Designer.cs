namespace TextFilesReaderPlugin
{
    partial class ConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbFolder = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cbSubdirs = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbExtensions = new System.Windows.Forms.CheckedListBox();
            this.cbPreserveFormatting = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Папка-источник";
            // 
            // tbFolder
            // 
            this.tbFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFolder.Location = new System.Drawing.Point(16, 30);
            this.tbFolder.Name = "tbFolder";
            this.tbFolder.ReadOnly = true;
            this.tbFolder.Size = new System.Drawing.Size(276, 20);
            this.tbFolder.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(295, 29);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(61, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Выбрать";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cbSubdirs
            // 
            this.cbSubdirs.AutoSize = true;
            this.cbSubdirs.Checked = true;
            this.cbSubdirs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSubdirs.Location = new System.Drawing.Point(16, 57);
            this.cbSubdirs.Name = "cbSubdirs";
            this.cbSubdirs.Size = new System.Drawing.Size(194, 17);
            this.cbSubdirs.TabIndex = 3;
            this.cbSubdirs.Text = "Обрабатывать вложенные папки";
            this.cbSubdirs.UseVisualStyleBackColor = true;
            this.cbSubdirs.CheckedChanged += new System.EventHandler(this.cbSubdirs_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(281, 169);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbExtensions);
            this.groupBox1.Location = new System.Drawing.Point(16, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(233, 89);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Расширения";
            // 
            // lbExtensions
            // 
            this.lbExtensions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbExtensions.BackColor = System.Drawing.SystemColors.Control;
            this.lbExtensions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbExtensions.CheckOnClick = true;
            this.lbExtensions.FormattingEnabled = true;
            this.lbExtensions.Items.AddRange(new object[] {
            "*.txt",
            "*.htm",
            "*.html",
            "*.rtf"});
            this.lbExtensions.Location = new System.Drawing.Point(6, 19);
            this.lbExtensions.Name = "lbExtensions";
            this.lbExtensions.Size = new System.Drawing.Size(221, 60);
            this.lbExtensions.TabIndex = 0;
            // 
            // cbPreserveFormatting
            // 
            this.cbPreserveFormatting.AutoSize = true;
            this.cbPreserveFormatting.Location = new System.Drawing.Point(16, 175);
            this.cbPreserveFormatting.Name = "cbPreserveFormatting";
            this.cbPreserveFormatting.Size = new System.Drawing.Size(203, 17);
            this.cbPreserveFormatting.TabIndex = 6;
            this.cbPreserveFormatting.Text = "Оставлять HTML-форматирование";
            this.cbPreserveFormatting.UseVisualStyleBackColor = true;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 206);
            this.Controls.Add(this.cbPreserveFormatting);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbSubdirs);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tbFolder);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки плагина";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbFolder;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox cbSubdirs;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckedListBox lbExtensions;
        private System.Windows.Forms.CheckBox cbPreserveFormatting;
    }
}
