using System.Windows.Forms;

namespace ZenteVan
{
    public partial class UserControlFeedBack : UserControl
    {
        public UserControlFeedBack()
        {
            InitializeComponent();
        }
    }
}
