using System.Windows.Forms;

namespace ZenteVan
{
    public partial class FormLogin : Form
    {
        public FormLogin()
        {
            InitializeComponent();
        }

        public FormLogin(string username) : this()
        {
        }
    }
}
