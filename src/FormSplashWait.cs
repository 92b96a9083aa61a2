/*
 * A borderless, topmost, screen-centred window that shows a wait message.
 */
using System.Windows.Forms;

namespace ZenteVan
{
    /// <summary>
    /// 无边框的“请稍候”提示窗
    /// </summary>
    public partial class FormSplashWait : Form
    {
        public FormSplashWait()
        {
            InitializeComponent();
        }
    }
}
