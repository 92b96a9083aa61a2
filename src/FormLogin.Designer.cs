namespace ZenteVan
{
    partial class FormLogin
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormLogin";
            this.Text = "登录/注册";
        }

        #endregion
    }
}
