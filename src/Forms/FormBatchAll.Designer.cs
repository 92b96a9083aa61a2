namespace ZenteVan.Forms
{
    partial class FormBatchAll
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormBatchAll";
            this.Text = "超级排版";
        }

        #endregion
    }
}
