/*
 * Shows the current user's referral link as text and as a QR code built once in the constructor,
 * and lets the user copy the link or print the code through a print preview. The printed page
 * reuses the bitmap already held by the picture box, so printing depends on the constructor having
 * set that image.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using QRCoder;

namespace ZenteVan
{
    /// <summary>
    /// 推荐好友：当前用户的推荐链接及其二维码，可复制链接、打印二维码。
    /// </summary>
    public partial class AboutBoxShare : Form
    {
        public AboutBoxShare()
        {
            InitializeComponent();
            textBoxLink.Text = BaseInfor.base_uri_user_referral;
            // The generator, data and code objects are disposed after use; only the bitmap
            // returned by GetGraphic survives, held by the picture box. ECC level Q lets the code
            // still scan with part of it damaged.
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(textBoxLink.Text, QRCodeGenerator.ECCLevel.Q))
            using (QRCode code = new QRCode(data))
            {
                // GetGraphic(5) draws each module as 5 pixels, so a longer link gives a larger
                // bitmap; the Zoom size mode fits it into the 250x250 box.
                pictureBoxQRCode.Image = code.GetGraphic(5);
            }
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(textBoxLink.Text);
            MessageBox.Show("推荐链接已复制，可直接粘贴发送给好友！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            printPreviewDialog1.ShowDialog();
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            e.Graphics.DrawString("扫描二维码注册 GARDEBEX", this.Font, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top);
            // The image starts 30 units below the caption's top so it sits under one line of text,
            // and it is drawn at its own size, not scaled to the margins.
            e.Graphics.DrawImage(pictureBoxQRCode.Image, e.MarginBounds.Left, e.MarginBounds.Top + 30);
        }
    }
}
