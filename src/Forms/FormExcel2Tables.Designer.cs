namespace ZenteVan.Forms
{
    partial class FormExcel2Tables
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormExcel2Tables";
            this.Text = "Excel导入表";
        }

        #endregion
    }
}
