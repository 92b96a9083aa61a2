using System.Windows.Forms;

namespace ZenteVan
{
    public partial class UserControlAI : UserControl
    {
        public UserControlAI()
        {
            InitializeComponent();
        }
    }
}
