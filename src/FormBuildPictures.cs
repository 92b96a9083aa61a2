using System.Windows.Forms;

namespace ZenteVan
{
    public partial class FormBuildPictures : Form
    {
        public FormBuildPictures(int mode)
        {
            InitializeComponent();
        }
    }
}
