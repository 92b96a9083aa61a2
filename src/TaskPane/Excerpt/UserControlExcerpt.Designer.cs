namespace ZenteVan.TaskPane.Excerpt
{
    partial class UserControlExcerpt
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
            this.buttonAppend = new System.Windows.Forms.Button();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.textBoxExcerpts = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonAppend
            // 
            this.buttonAppend.Location = new System.Drawing.Point(8, 8);
            this.buttonAppend.Name = "buttonAppend";
            this.buttonAppend.Size = new System.Drawing.Size(90, 28);
            this.buttonAppend.TabIndex = 0;
            this.buttonAppend.Text = "摘抄选中";
            this.buttonAppend.UseVisualStyleBackColor = true;
            this.buttonAppend.Click += new System.EventHandler(this.buttonAppend_Click);
            // 
            // buttonInsert
            // 
            this.buttonInsert.Location = new System.Drawing.Point(104, 8);
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Size = new System.Drawing.Size(90, 28);
            this.buttonInsert.TabIndex = 1;
            this.buttonInsert.Text = "插入光标处";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(200, 8);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(90, 28);
            this.buttonClear.TabIndex = 2;
            this.buttonClear.Text = "清空摘抄";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // textBoxExcerpts
            // 
            this.textBoxExcerpts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExcerpts.Location = new System.Drawing.Point(8, 44);
            this.textBoxExcerpts.Multiline = true;
            this.textBoxExcerpts.Name = "textBoxExcerpts";
            this.textBoxExcerpts.ReadOnly = true;
            this.textBoxExcerpts.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxExcerpts.Size = new System.Drawing.Size(284, 548);
            this.textBoxExcerpts.TabIndex = 3;
            // 
            // UserControlExcerpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonAppend);
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.textBoxExcerpts);
            this.Name = "UserControlExcerpt";
            this.Size = new System.Drawing.Size(300, 600);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonAppend;
        private System.Windows.Forms.Button buttonInsert;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.TextBox textBoxExcerpts;
    }
}
