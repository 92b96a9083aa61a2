using System.Windows.Forms;

namespace ZenteVan
{
    public partial class FormClearBlank : Form
    {
        public FormClearBlank(int mode)
        {
            InitializeComponent();
        }
    }
}
