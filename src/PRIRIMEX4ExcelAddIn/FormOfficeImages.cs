using System.Windows.Forms;

namespace ZenteVan.PRIRIMEX4ExcelAddIn
{
    public partial class FormOfficeImages : Form
    {
        public FormOfficeImages()
        {
            InitializeComponent();
        }
    }
}
