namespace ZenteVan
{
    partial class AboutBoxShare
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "AboutBoxShare";
            this.Text = "推荐好友";
        }

        #endregion
    }
}
