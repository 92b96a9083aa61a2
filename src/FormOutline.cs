using System.Windows.Forms;

namespace ZenteVan
{
    public partial class FormOutline : Form
    {
        public FormOutline()
        {
            InitializeComponent();
        }
    }
}
