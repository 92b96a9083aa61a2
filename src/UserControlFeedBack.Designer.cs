namespace ZenteVan
{
    partial class UserControlFeedBack
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.Name = "UserControlFeedBack";
            this.Size = new System.Drawing.Size(300, 600);
        }

        #endregion
    }
}
