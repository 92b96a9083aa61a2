/*
 * Shows a captioned message in a fixed dialog that closes itself when its timer first fires, after
 * the given number of milliseconds.
 */
using System;
using System.Windows.Forms;

namespace ZenteVan.Common
{
    /// <summary>
    /// 显示提示信息，指定毫秒数后自动关闭
    /// </summary>
    public partial class FormSplashMessageBox : Form
    {
        public FormSplashMessageBox(string caption, string text, int milliseconds)
        {
            InitializeComponent();
            this.Text = caption;
            this.label1.Text = text;
            // Timer.Interval rejects values below 1, so milliseconds must be positive.
            this.timer1.Interval = milliseconds;
            this.timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps a later Tick from calling Close a second time.
            timer1.Stop();
            this.Close();
        }
    }
}
