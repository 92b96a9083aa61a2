namespace ZenteVan.WordDocumentProcessor
{
    partial class FormReplaceInWordDocuments
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormReplaceInWordDocuments";
            this.Text = "高级替换";
        }

        #endregion
    }
}
