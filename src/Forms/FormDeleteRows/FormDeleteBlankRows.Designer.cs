namespace ZenteVan.Forms.FormDeleteRows
{
    using System.Windows.Forms;

    using Microsoft.Office.Tools.Word;

    public class FormDeleteBlankRows : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Integration.ElementHost elementHost1;

        private System.ComponentModel.IContainer components = null;

        public FormDeleteBlankRows()
        {
            this.InitializeComponent();

            elementHost1.HostContainer.Children.Add(new UserControlFormDeleteRowsWPF());
            elementHost1.Dock = DockStyle.Fill;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
        elementHost1 = new System.Windows.Forms.Integration.ElementHost();

            this.SuspendLayout();

            // 
        // elementHost1
        // 
        elementHost1.Location = new System.Drawing.Point(24, 21);
            elementHost1.Name = "elementHost1";
            elementHost1.Size = new System.Drawing.Size(200, 100);
            elementHost1.TabIndex = 0;
            elementHost1.Text = "elementHost1";
            elementHost1.Child = null;

        // 
        // FormDeleteBlankRows
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1437, 1241);
            this.Controls.Add(elementHost1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeleteBlankRows";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormDeleteBlankRows";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
