namespace ZenteVan
{
    partial class FormClearBlank
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormClearBlank";
            this.Text = "整理空白";
        }

        #endregion
    }
}
