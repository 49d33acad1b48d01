namespace FB2ReNamer
{
    partial class Form1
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.button1 = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label_current_folder = new System.Windows.Forms.Label();
			this.label_current_file = new System.Windows.Forms.Label();
			this.labelNumZip = new System.Windows.Forms.Label();
			this.labelNumFB2 = new System.Windows.Forms.Label();
			this.label_current_file_new_name = new System.Windows.Forms.Label();
			this.checkBox_SortLang = new System.Windows.Forms.CheckBox();
			this.labelNumSimilar = new System.Windows.Forms.Label();
			this.checkBox_delSmallSimilar = new System.Windows.Forms.CheckBox();
			this.checkBoxFType_FB2 = new System.Windows.Forms.CheckBox();
			this.checkBoxFType_FB2_ZIP = new System.Windows.Forms.CheckBox();
			this.checkBox_delSecondBook = new System.Windows.Forms.CheckBox();
			this.labelNumDub = new System.Windows.Forms.Label();
			this.checkBox_SortCollection = new System.Windows.Forms.CheckBox();
			this.checkBox_delFirstBook = new System.Windows.Forms.CheckBox();
			this.checkBox_SortVer = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(424, 10);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(96, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "ReName";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(12, 12);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(406, 20);
			this.textBox1.TabIndex = 2;
			// 
			// label_current_folder
			// 
			this.label_current_folder.Location = new System.Drawing.Point(12, 246);
			this.label_current_folder.Name = "label_current_folder";
			this.label_current_folder.Size = new System.Drawing.Size(479, 28);
			this.label_current_folder.TabIndex = 5;
			this.label_current_folder.Text = "Current folder:";
			// 
			// label_current_file
			// 
			this.label_current_file.Location = new System.Drawing.Point(12, 274);
			this.label_current_file.Name = "label_current_file";
			this.label_current_file.Size = new System.Drawing.Size(479, 28);
			this.label_current_file.TabIndex = 6;
			this.label_current_file.Text = "Current file:";
			// 
			// labelNumZip
			// 
			this.labelNumZip.Location = new System.Drawing.Point(394, 42);
			this.labelNumZip.Name = "labelNumZip";
			this.labelNumZip.Size = new System.Drawing.Size(120, 16);
			this.labelNumZip.TabIndex = 7;
			this.labelNumZip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelNumFB2
			// 
			this.labelNumFB2.Location = new System.Drawing.Point(394, 58);
			this.labelNumFB2.Name = "labelNumFB2";
			this.labelNumFB2.Size = new System.Drawing.Size(120, 16);
			this.labelNumFB2.TabIndex = 8;
			this.labelNumFB2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_current_file_new_name
			// 
			this.label_current_file_new_name.Location = new System.Drawing.Point(12, 218);
			this.label_current_file_new_name.Name = "label_current_file_new_name";
			this.label_current_file_new_name.Size = new System.Drawing.Size(479, 28);
			this.label_current_file_new_name.TabIndex = 10;
			this.label_current_file_new_name.Text = "Current FB2 book new name:";
			// 
			// checkBox_SortLang
			// 
			this.checkBox_SortLang.AutoSize = true;
			this.checkBox_SortLang.Checked = true;
			this.checkBox_SortLang.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_SortLang.Location = new System.Drawing.Point(6, 42);
			this.checkBox_SortLang.Name = "checkBox_SortLang";
			this.checkBox_SortLang.Size = new System.Drawing.Size(113, 17);
			this.checkBox_SortLang.TabIndex = 11;
			this.checkBox_SortLang.Text = "[Sort by Language";
			this.checkBox_SortLang.UseVisualStyleBackColor = true;
			// 
			// labelNumSimilar
			// 
			this.labelNumSimilar.Location = new System.Drawing.Point(394, 90);
			this.labelNumSimilar.Name = "labelNumSimilar";
			this.labelNumSimilar.Size = new System.Drawing.Size(120, 16);
			this.labelNumSimilar.TabIndex = 13;
			this.labelNumSimilar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBox_delSmallSimilar
			// 
			this.checkBox_delSmallSimilar.AutoSize = true;
			this.checkBox_delSmallSimilar.Location = new System.Drawing.Point(6, 65);
			this.checkBox_delSmallSimilar.Name = "checkBox_delSmallSimilar";
			this.checkBox_delSmallSimilar.Size = new System.Drawing.Size(126, 17);
			this.checkBox_delSmallSimilar.TabIndex = 17;
			this.checkBox_delSmallSimilar.Text = "[Delete smaller similar";
			this.checkBox_delSmallSimilar.UseVisualStyleBackColor = true;
			this.checkBox_delSmallSimilar.Click += new System.EventHandler(this.checkBox_delSmallSimilar_Click);
			// 
			// checkBoxFType_FB2
			// 
			this.checkBoxFType_FB2.AutoSize = true;
			this.checkBoxFType_FB2.Location = new System.Drawing.Point(6, 19);
			this.checkBoxFType_FB2.Name = "checkBoxFType_FB2";
			this.checkBoxFType_FB2.Size = new System.Drawing.Size(90, 17);
			this.checkBoxFType_FB2.TabIndex = 18;
			this.checkBoxFType_FB2.Text = "[Save in *.fb2";
			this.checkBoxFType_FB2.UseVisualStyleBackColor = true;
			this.checkBoxFType_FB2.Click += new System.EventHandler(this.checkBoxFType_FB2_Click);
			// 
			// checkBoxFType_FB2_ZIP
			// 
			this.checkBoxFType_FB2_ZIP.AutoSize = true;
			this.checkBoxFType_FB2_ZIP.Checked = true;
			this.checkBoxFType_FB2_ZIP.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxFType_FB2_ZIP.Location = new System.Drawing.Point(6, 42);
			this.checkBoxFType_FB2_ZIP.Name = "checkBoxFType_FB2_ZIP";
			this.checkBoxFType_FB2_ZIP.Size = new System.Drawing.Size(106, 17);
			this.checkBoxFType_FB2_ZIP.TabIndex = 19;
			this.checkBoxFType_FB2_ZIP.Text = "[Save in *.fb2.zip";
			this.checkBoxFType_FB2_ZIP.UseVisualStyleBackColor = true;
			this.checkBoxFType_FB2_ZIP.Click += new System.EventHandler(this.checkBoxFType_FB2_ZIP_Click);
			// 
			// checkBox_delSecondBook
			// 
			this.checkBox_delSecondBook.AutoSize = true;
			this.checkBox_delSecondBook.Location = new System.Drawing.Point(6, 42);
			this.checkBox_delSecondBook.Name = "checkBox_delSecondBook";
			this.checkBox_delSecondBook.Size = new System.Drawing.Size(129, 17);
			this.checkBox_delSecondBook.TabIndex = 20;
			this.checkBox_delSecondBook.Text = "[Delete second similar";
			this.checkBox_delSecondBook.UseVisualStyleBackColor = true;
			this.checkBox_delSecondBook.Click += new System.EventHandler(this.checkBox_delSecondBook_Click);
			// 
			// labelNumDub
			// 
			this.labelNumDub.Location = new System.Drawing.Point(394, 74);
			this.labelNumDub.Name = "labelNumDub";
			this.labelNumDub.Size = new System.Drawing.Size(120, 16);
			this.labelNumDub.TabIndex = 21;
			this.labelNumDub.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBox_SortCollection
			// 
			this.checkBox_SortCollection.AutoSize = true;
			this.checkBox_SortCollection.Checked = true;
			this.checkBox_SortCollection.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_SortCollection.Location = new System.Drawing.Point(6, 67);
			this.checkBox_SortCollection.Name = "checkBox_SortCollection";
			this.checkBox_SortCollection.Size = new System.Drawing.Size(111, 17);
			this.checkBox_SortCollection.TabIndex = 23;
			this.checkBox_SortCollection.Text = "[Sort by Collection";
			this.checkBox_SortCollection.UseVisualStyleBackColor = true;
			// 
			// checkBox_delFirstBook
			// 
			this.checkBox_delFirstBook.AutoSize = true;
			this.checkBox_delFirstBook.Location = new System.Drawing.Point(6, 19);
			this.checkBox_delFirstBook.Name = "checkBox_delFirstBook";
			this.checkBox_delFirstBook.Size = new System.Drawing.Size(110, 17);
			this.checkBox_delFirstBook.TabIndex = 24;
			this.checkBox_delFirstBook.Text = "[Delete first similar";
			this.checkBox_delFirstBook.UseVisualStyleBackColor = true;
			this.checkBox_delFirstBook.Click += new System.EventHandler(this.checkBox_delFirstBook_Click);
			// 
			// checkBox_SortVer
			// 
			this.checkBox_SortVer.AutoSize = true;
			this.checkBox_SortVer.Location = new System.Drawing.Point(6, 19);
			this.checkBox_SortVer.Name = "checkBox_SortVer";
			this.checkBox_SortVer.Size = new System.Drawing.Size(100, 17);
			this.checkBox_SortVer.TabIndex = 25;
			this.checkBox_SortVer.Text = "[Sort by Version";
			this.checkBox_SortVer.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox_delSmallSimilar);
			this.groupBox1.Controls.Add(this.checkBox_delSecondBook);
			this.groupBox1.Controls.Add(this.checkBox_delFirstBook);
			this.groupBox1.Location = new System.Drawing.Point(239, 120);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(281, 89);
			this.groupBox1.TabIndex = 26;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Похожие книги";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkBoxFType_FB2_ZIP);
			this.groupBox2.Controls.Add(this.checkBoxFType_FB2);
			this.groupBox2.Location = new System.Drawing.Point(12, 38);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(206, 66);
			this.groupBox2.TabIndex = 27;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Сохранять в";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.checkBox_SortVer);
			this.groupBox3.Controls.Add(this.checkBox_SortLang);
			this.groupBox3.Controls.Add(this.checkBox_SortCollection);
			this.groupBox3.Location = new System.Drawing.Point(12, 120);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(206, 89);
			this.groupBox3.TabIndex = 28;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Способ сортировки";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(533, 303);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelNumDub);
			this.Controls.Add(this.labelNumSimilar);
			this.Controls.Add(this.label_current_file_new_name);
			this.Controls.Add(this.labelNumFB2);
			this.Controls.Add(this.labelNumZip);
			this.Controls.Add(this.label_current_file);
			this.Controls.Add(this.label_current_folder);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "FB2ReNamer v0.94 (2008-07-23)";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label_current_folder;
		private System.Windows.Forms.Label label_current_file;
		private System.Windows.Forms.Label labelNumZip;
		private System.Windows.Forms.Label labelNumFB2;
		private System.Windows.Forms.Label label_current_file_new_name;
		private System.Windows.Forms.CheckBox checkBox_SortLang;
		private System.Windows.Forms.Label labelNumSimilar;
		private System.Windows.Forms.CheckBox checkBox_delSmallSimilar;
		private System.Windows.Forms.CheckBox checkBoxFType_FB2;
		private System.Windows.Forms.CheckBox checkBoxFType_FB2_ZIP;
		private System.Windows.Forms.CheckBox checkBox_delSecondBook;
		private System.Windows.Forms.Label labelNumDub;
		private System.Windows.Forms.CheckBox checkBox_SortCollection;
		private System.Windows.Forms.CheckBox checkBox_delFirstBook;
		private System.Windows.Forms.CheckBox checkBox_SortVer;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;

    }
}
