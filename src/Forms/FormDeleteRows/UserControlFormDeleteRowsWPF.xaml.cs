/*
 * Runs a Word clean-up pass over the current range on a BackgroundWorker and shows its progress in
 * this WPF control. The start button launches backgroundWorker_DoWork, which walks the range's
 * paragraphs one by one and, depending on taskType, either deletes space characters or deletes
 * blank paragraphs. The worker reports a percentage that the ProgressChanged handler writes to the
 * progress bar and label. The completion handler shows whether the run failed, was cancelled or
 * finished. The stop and close buttons share the worker's cancellation flag, which the loop checks
 * before each paragraph.
 */
using Serilog;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;
using Clipboard = System.Windows.Clipboard;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace ZenteVan.Forms.FormDeleteRows
{
    /// <summary>
    /// UserControlFormDeleteRowsWPF.xaml 的交互逻辑
    /// </summary>
    public partial class UserControlFormDeleteRowsWPF : UserControl
    {
        /// <summary>
        /// Chooses the pass: 0 removes spaces and 1 removes blank paragraphs. Any other value
        /// changes nothing but still reports progress.
        /// </summary>
        public int taskType = 1;
        private readonly string unit = "个";
        private string curResult = "";
        private string result = "";
        //字段
        protected BackgroundWorker backgroundWorker = new BackgroundWorker();
        
        //构造函数
        public UserControlFormDeleteRowsWPF()
        {
            InitializeComponent();
            // Both flags must be set, or ReportProgress and CancelAsync throw
            // InvalidOperationException.
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
        }


        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            Word.Range wordSelection;
            WordTools.GetRange(out wordSelection);
            // With no range the worker returns at once, and the completion handler still reports
            // the task as finished.
            if (wordSelection == null)
            {
                return;
            }

            int cleanedNum = 0;
            int paraNum = wordSelection.Paragraphs.Count;

            for (int i = 1; i <= paraNum; i++)
            {
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Integer percentage taken before any deletion. For example, i = 3 of 4 paragraphs
                // gives 75.
                int value = 100 * i / paraNum;
                Word.Range paraRange = wordSelection.Paragraphs[i].Range;

                if (taskType == 0)
                {
                    Debug.WriteLineIf(paraRange.Text.Count(c => c == ' ') != 0, paraRange.Text);
                    cleanedNum += paraRange.Text.Count(c => c == ' ');
                    if (paraRange.Characters != null)
                    {
                        // From the last character back, so a deletion shifts none still to be visited.
                        foreach (Word.Range character in paraRange.Characters.Cast<Word.Range>().Reverse())
                        {
                            if (character.Text == " ")
                            {
                                character.Characters.First.Delete(WdUnits.wdCharacter, 1);
                            }
                        }
                    }
                }
                else if (taskType == 1)
                {
                    string text = paraRange.Text;
                    // char.IsWhiteSpace treats a form feed as whitespace, so a paragraph that is
                    // only "\f" is checked for separately and kept.
                    if (string.IsNullOrWhiteSpace(paraRange.Text) && text != "\f")
                    {
                        Log.Debug("delete " + paraRange.Text);
                        paraRange.Delete();
                        // Shrinking the count and stepping i back makes the loop revisit index i,
                        // where the next paragraph has moved. For example, if paragraph 2 of 5 is
                        // deleted, paraNum becomes 4 and i returns to 2.
                        paraNum--;
                        i--;
                        cleanedNum++;
                        Globals.ThisAddIn.Application.ScreenRefresh();
                    }
                }

                // The first number is the paragraphs still to be checked, so i = 1 of 5 shows 4/5.
                string reporttext = string.Format("检索情况：{0}/{1}，清理完成{2}{3}", paraNum - i, paraNum, cleanedNum, unit);
                worker.ReportProgress(value, reporttext);
            }

            worker.ReportProgress(100, string.Format("检索情况：{0}/{1}，清理{2}行", paraNum, paraNum, cleanedNum));
        }


        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread that started the worker, so the controls can be updated
            // directly.
            progressBar.Value = e.ProgressPercentage;
            label2.Content = string.Format("{0}%", e.ProgressPercentage);

        }


        private void btn_stop_Click(object sender, EventArgs e)
        {

            // Only sets CancellationPending. The paragraph being processed finishes before the
            // loop stops and marks the run cancelled.
            backgroundWorker.CancelAsync();

        }


        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            // An error takes precedence over cancellation, and cancellation takes precedence over
            // normal completion.
            label2.Content = e.Error != null ? "任务执行失败：" + e.Error.Message : e.Cancelled ? "任务已取消!" : "任务执行完毕!";
        }

        /// <summary>
        /// 点击开始执行，开启后台多线程进行CPU密集型计算，避免阻塞主线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            // Starting a worker that is still running would throw, so clicks during a run are
            // ignored.
            if (!backgroundWorker.IsBusy)
            {
                backgroundWorker.RunWorkerAsync();
            }


        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            backgroundWorker.CancelAsync();
        }

    }
}
