namespace ZenteVan
{
    partial class FormLoadDoc
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormLoadDoc";
            this.Text = "加载到模板";
        }

        #endregion
    }
}
