namespace ZenteVan.TaskPane.Excerpt
{
    partial class UserControlExcerpt
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.Name = "UserControlExcerpt";
            this.Size = new System.Drawing.Size(300, 600);
        }

        #endregion
    }
}
