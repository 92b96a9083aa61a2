namespace ZenteVan.Forms
{
    partial class FormExcel2Tables
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFile = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonFile = new System.Windows.Forms.Button();
            this.labelSheets = new System.Windows.Forms.Label();
            this.checkedListBoxSheets = new System.Windows.Forms.CheckedListBox();
            this.checkBoxLink = new System.Windows.Forms.CheckBox();
            this.checkBoxBorders = new System.Windows.Forms.CheckBox();
            this.checkBoxFormatting = new System.Windows.Forms.CheckBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // labelFile
            // 
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new System.Drawing.Point(12, 18);
            this.labelFile.Name = "labelFile";
            this.labelFile.TabIndex = 0;
            this.labelFile.Text = "Excel文件：";
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(90, 15);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(300, 20);
            this.textBoxFile.TabIndex = 1;
            this.textBoxFile.TextChanged += new System.EventHandler(this.textBoxFile_TextChanged);
            // 
            // buttonFile
            // 
            this.buttonFile.Location = new System.Drawing.Point(396, 13);
            this.buttonFile.Name = "buttonFile";
            this.buttonFile.Size = new System.Drawing.Size(75, 24);
            this.buttonFile.TabIndex = 2;
            this.buttonFile.Text = "选择文件";
            this.buttonFile.UseVisualStyleBackColor = true;
            this.buttonFile.Click += new System.EventHandler(this.buttonFile_Click);
            // 
            // labelSheets
            // 
            this.labelSheets.AutoSize = true;
            this.labelSheets.Location = new System.Drawing.Point(12, 50);
            this.labelSheets.Name = "labelSheets";
            this.labelSheets.TabIndex = 3;
            this.labelSheets.Text = "导入的Sheet：";
            // 
            // checkedListBoxSheets
            // 
            this.checkedListBoxSheets.CheckOnClick = true;
            this.checkedListBoxSheets.Location = new System.Drawing.Point(90, 47);
            this.checkedListBoxSheets.Name = "checkedListBoxSheets";
            this.checkedListBoxSheets.Size = new System.Drawing.Size(300, 139);
            this.checkedListBoxSheets.TabIndex = 4;
            // 
            // checkBoxLink
            // 
            this.checkBoxLink.AutoSize = true;
            this.checkBoxLink.Location = new System.Drawing.Point(90, 196);
            this.checkBoxLink.Name = "checkBoxLink";
            this.checkBoxLink.TabIndex = 5;
            this.checkBoxLink.Text = "链接到Excel";
            this.checkBoxLink.UseVisualStyleBackColor = true;
            // 
            // checkBoxBorders
            // 
            this.checkBoxBorders.AutoSize = true;
            this.checkBoxBorders.Checked = true;
            this.checkBoxBorders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBorders.Location = new System.Drawing.Point(190, 196);
            this.checkBoxBorders.Name = "checkBoxBorders";
            this.checkBoxBorders.TabIndex = 6;
            this.checkBoxBorders.Text = "显示边框";
            this.checkBoxBorders.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormatting
            // 
            this.checkBoxFormatting.AutoSize = true;
            this.checkBoxFormatting.Location = new System.Drawing.Point(290, 196);
            this.checkBoxFormatting.Name = "checkBoxFormatting";
            this.checkBoxFormatting.TabIndex = 7;
            this.checkBoxFormatting.Text = "保留格式";
            this.checkBoxFormatting.UseVisualStyleBackColor = true;
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(90, 224);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(100, 28);
            this.buttonImport.TabIndex = 8;
            this.buttonImport.Text = "导入表格";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Excel文件|*.xlsx;*.xlsm;*.xls";
            this.openFileDialog1.Title = "请选择Excel文件";
            // 
            // FormExcel2Tables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 266);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.buttonFile);
            this.Controls.Add(this.labelSheets);
            this.Controls.Add(this.checkedListBoxSheets);
            this.Controls.Add(this.checkBoxLink);
            this.Controls.Add(this.checkBoxBorders);
            this.Controls.Add(this.checkBoxFormatting);
            this.Controls.Add(this.buttonImport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExcel2Tables";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Excel导入表";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Button buttonFile;
        private System.Windows.Forms.Label labelSheets;
        private System.Windows.Forms.CheckedListBox checkedListBoxSheets;
        private System.Windows.Forms.CheckBox checkBoxLink;
        private System.Windows.Forms.CheckBox checkBoxBorders;
        private System.Windows.Forms.CheckBox checkBoxFormatting;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
