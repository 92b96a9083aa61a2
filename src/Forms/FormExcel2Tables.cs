using System.Windows.Forms;

namespace ZenteVan.Forms
{
    public partial class FormExcel2Tables : Form
    {
        public FormExcel2Tables()
        {
            InitializeComponent();
        }
    }
}
