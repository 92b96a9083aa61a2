using System.Windows.Forms;

namespace ZenteVan.WordDocumentProcessor
{
    public partial class FormReplaceInWordDocuments : Form
    {
        public FormReplaceInWordDocuments()
        {
            InitializeComponent();
        }
    }
}
