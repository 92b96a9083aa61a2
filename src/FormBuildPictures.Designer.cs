namespace ZenteVan
{
    partial class FormBuildPictures
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormBuildPictures";
            this.Text = "智能题注";
        }

        #endregion
    }
}
