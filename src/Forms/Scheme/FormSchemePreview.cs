using System.Windows.Forms;

namespace ZenteVan.Forms.Scheme
{
    public partial class FormSchemePreview : Form
    {
        public FormSchemePreview()
        {
            InitializeComponent();
        }
    }
}
