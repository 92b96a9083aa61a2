using System.Windows.Forms;

namespace ZenteVan
{
    public partial class AboutBoxShare : Form
    {
        public AboutBoxShare()
        {
            InitializeComponent();
        }
    }
}
