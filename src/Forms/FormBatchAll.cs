using System.Windows.Forms;

namespace ZenteVan.Forms
{
    public partial class FormBatchAll : Form
    {
        public FormBatchAll()
        {
            InitializeComponent();
        }
    }
}
