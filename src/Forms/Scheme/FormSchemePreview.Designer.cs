namespace ZenteVan.Forms.Scheme
{
    partial class FormSchemePreview
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormSchemePreview";
            this.Text = "方案预览";
        }

        #endregion
    }
}
