using System.Windows.Forms;

namespace ZenteVan.TaskPane.Excerpt
{
    public partial class UserControlExcerpt : UserControl
    {
        public UserControlExcerpt()
        {
            InitializeComponent();
        }
    }
}
