using System.Windows.Forms;

namespace ZenteVan
{
    public partial class FormRegister : Form
    {
        public FormRegister()
        {
            InitializeComponent();
        }
    }
}
