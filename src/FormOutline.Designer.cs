namespace ZenteVan
{
    partial class FormOutline
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormOutline";
            this.Text = "提取大纲";
        }

        #endregion
    }
}
