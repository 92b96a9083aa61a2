namespace ZenteVan
{
    partial class UserControlAI
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.Name = "UserControlAI";
            this.Size = new System.Drawing.Size(300, 600);
        }

        #endregion
    }
}
