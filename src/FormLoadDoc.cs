using System.Windows.Forms;

namespace ZenteVan
{
    public partial class FormLoadDoc : Form
    {
        public FormLoadDoc()
        {
            InitializeComponent();
        }
    }
}
