namespace ZenteVan
{
    partial class FormRegister
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormRegister";
            this.Text = "注册";
        }

        #endregion
    }
}
