namespace ZenteVan.PRIRIMEX4ExcelAddIn
{
    partial class FormOfficeImages
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormOfficeImages";
            this.Text = "系统图标处理";
        }

        #endregion
    }
}
