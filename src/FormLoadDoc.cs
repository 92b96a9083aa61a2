/*
 * Captures the active Word document when the form is shown and fixes it on a BackgroundWorker
 * through WordTools.FixDocument, which reports progress to the labels and bar. Unless the work
 * failed or was cancelled, a new document is then created from a template and the chapters are
 * copied into it. The cancel button doubles as a close button once the worker is idle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace ZenteVan
{
    /// <summary>
    /// 加载到模板：后台修正当前文档（显示进度，可取消），再把内容复制到由标准空模板新建的文档。
    /// </summary>
    public partial class FormLoadDoc : Form
    {
        private Word.Document sourceDoc;

        public FormLoadDoc()
        {
            InitializeComponent();
        }

        private void FormLoadDoc_Shown(object sender, EventArgs e)
        {
            // Captured on the UI thread before the worker starts, so the worker and the completion
            // handler use the same document even if the active one changes.
            sourceDoc = Globals.ThisAddIn.Application.ActiveDocument;
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The worker is passed in so FixDocument can report progress and check
            // CancellationPending.
            WordTools.FixDocument(sourceDoc, worker);
            //FixDocument收到取消请求后直接返回
            e.Cancel = worker.CancellationPending;
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //userState：[1]提示标题，[2]“正在修正文档：i/n”
            string[] userState = (string[])e.UserState;
            // The percentage must lie within the bar's range, 0 to 100 by default, or ProgressBar
            // throws; index 0 of the state array is not used here.
            progressBar1.Value = e.ProgressPercentage;
            labelCaption.Text = userState[1];
            labelInfo.Text = userState[2];
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork arrives as e.Error; it is shown and the copy step is
            // skipped.
            if (e.Error != null) MessageBox.Show(e.Error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (!e.Cancelled)
            {
                labelCaption.Text = "复制到模板文档...";
                labelCaption.Refresh();
                // If LoadDotx returns null nothing is copied and the form still closes.
                Word.Document targetDoc = WordTools.LoadDotx("GARDEBEX标准空模板.dotx");
                if (targetDoc != null) WordTools.CopyChaptersToTargetDocument(sourceDoc, targetDoc);
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // While the worker runs, Cancel only requests cancellation; the form then closes from
            // RunWorkerCompleted.
            if (backgroundWorker1.IsBusy) backgroundWorker1.CancelAsync();
            else this.Close();
        }
    }
}
