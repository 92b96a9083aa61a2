/*
 * Holds the click handlers and helpers behind the ribbon tab that the designer half of Ribbon1
 * builds. Most handlers follow one path. Paid features first check the BaseInfor subscription and
 * trial flags. The handler then gets a working range from WordTools.GetRange, or opens a modal
 * form, and does the Word work through WordTools or inline interop. Most handlers end by recording
 * the click with CommonTools.AddPdtOperLog. Ribbon1_Load disables every control on tab4, and the
 * session timer disables them again when the login check fails. Handlers that touch the clipboard,
 * Excel or cut-and-paste run their work on a separate STA thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using ZenteVan.Common;
using Serilog;
using Range = Microsoft.Office.Interop.Word.Range;
using Button = Microsoft.Office.Tools.Ribbon.RibbonButton;
using Control = Microsoft.Office.Tools.Ribbon.RibbonControl;
using Menu = Microsoft.Office.Tools.Ribbon.RibbonMenu;
using Application = Microsoft.Office.Interop.Word.Application;
using Exception = System.Exception;

namespace ZenteVan
{
    public partial class Ribbon1 : RibbonBase
    {
        /// <summary>
        /// Worker whose DoWork handler below runs the start-up network and stored-login check away
        /// from the UI thread.
        /// </summary>
        private readonly System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();

        /// <summary>
        /// Start-up check, run in order: network first, then the stored user name under
        /// BaseInfor.reg_path in the 64-bit current-user registry view. Full initialisation happens
        /// only when both succeed. A missing registry key and a missing "username" value are
        /// treated the same way, by enabling the register and login buttons so the user can sign
        /// in.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            // Reachability is tested against the service IP held in BaseInfor. A failure clears
            // BaseInfor.is_connected and stops here without reading the registry.
            if (!ThisAddIn.IsNetworkAvailable(BaseInfor.pririmex4ServiceGfast.Ip))
            {
                // 处理网络不可用的情况
                BaseInfor.is_connected = false;
                // The splash box is shown modally with 2000 as its third argument, so this worker
                // thread waits for it to close before logging.
                Common.FormSplashMessageBox splashMessageBox = new Common.FormSplashMessageBox("网络情况检查", "网络不通，请检查网络连接！", 2000);
                splashMessageBox.ShowDialog();
                Log.Logger.Debug("网络情况检查：网络不通，请检查网络连接！");
            }
            else
            {
                // OpenKey can return null when the key was never written, which is the
                // first-install case handled in the outer else below.
                RegistryKey rk = RegistryUtil.OpenKey(RegistryUtil.OpenCurrentUser64Key(), BaseInfor.reg_path);
                if (rk != null)
                {
                    string username = RegistryUtil.ReadRegistryValue(rk, "username");
                    // The key is closed as soon as the one value is read, so neither branch below
                    // holds a registry handle.
                    rk.Close();
                    if (username != null)
                    {
                        // A stored user name is enough to run ThisAddIn.IniThisAddInAll. No
                        // password or session check happens here.
                        ThisAddIn.IniThisAddInAll();
                    }
                    else
                    {
                        Log.Logger.Debug("您应该是从未在本机上安装过本系统，您需要注册或者重新登录！");
                        // Access goes through Globals.Ribbons.Ribbon1 rather than this instance.
                        // The designer makes button32 invisible, so in practice only the login
                        // button (button34) becomes usable.
                        Globals.Ribbons.Ribbon1.button32.Enabled = true;
                        Globals.Ribbons.Ribbon1.button34.Enabled = true;
                    }
                }
                else
                {
                    Log.Logger.Debug("您应该是从未在本机上安装过本系统，您需要注册或者重新登录！");
                    Globals.Ribbons.Ribbon1.button32.Enabled = true;
                    Globals.Ribbons.Ribbon1.button34.Enabled = true;
                }
            }
        }


        private void backgroundWorker_ProgressChanged(object sender,
                                    ProgressChangedEventArgs e)
        {
        }


        private void backgroundWorker_RunWorkerCompleted(object sender,
                                         RunWorkerCompletedEventArgs e)
        {
        }


        /// <summary>
        /// One-based paragraph cursor for the "missed list" search. Each click passes it to
        /// WordTools.FindNextNonPunctuatedParagraphWithStyleNormal and stores the result, so the
        /// next click resumes from there for the life of this ribbon instance.
        /// </summary>
        private int currentParagraphIndex = 1;


        /// <summary>
        /// Centres every inline picture in the current range without resizing it. When GetRange
        /// yields null, nothing happens and the click is not logged.
        /// </summary>
        private void btnAlignCenterInlineShapes_Click(object sender, RibbonControlEventArgs e)
        {
            Range myRange;
            WordTools.GetRange(out myRange);

            if (myRange != null)
            {
                WordTools.AlignCenterInlineShapes(myRange);
                // The summary box appears only for two or more pictures. With one picture, or
                // none, the user sees no message.
                if (myRange.InlineShapes.Count > 1)
                    MessageBox.Show(string.Format("{0}个插图调整完成！", myRange.InlineShapes.Count), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Applies the style named "表内文字居中" to the first row of each selected table through
        /// WordTools.SetStyle_TableFirstRow. button6 does the same for the first column.
        /// </summary>
        private void button1_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.SetStyle_TableFirstRow("表内文字居中");
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Runs the broken-reference search in WordTools.FindErrorRef. All UI, such as moving to a
        /// hit or reporting, is left to that method.
        /// </summary>
        private void button10_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.FindErrorRef();
            CommonTools.AddPdtOperLog(sender);
        }

        private void button11_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.CorrectFooterAndHeader();
        }

        /// <summary>
        /// Passing null instead of a style name asks AutoFitTables only to fit the tables. The
        /// alignment buttons pass a paragraph style name such as "表内文字居左" instead.
        /// </summary>
        private void button12_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.AutoFitTables(null);
            CommonTools.AddPdtOperLog(sender);
        }

        private void button13_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.RepairTables();
        }

        /// <summary>
        /// Shows or hides the note-taking pane that belongs to the active document. The pane is
        /// looked up in Globals.ThisAddIn.customTaskPanes, which is keyed by Document, so each open
        /// document keeps its own pane.
        /// </summary>
        private void button14_Click(object sender, RibbonControlEventArgs e)
        {
            // Paid-feature gate used by many handlers in this class. A subscribed user is blocked
            // only when isSubscribedExpired is set; anyone else is blocked only when
            // isTrialExpired is set. A blocked click returns before any work and before logging.
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            var currentWindow = Globals.ThisAddIn.Application.ActiveDocument;

            // When no pane was registered for this document, the click does nothing visible.
            if (Globals.ThisAddIn.customTaskPanes.ContainsKey(currentWindow))
            {
                var currentCustomTaskPane = Globals.ThisAddIn.customTaskPanes[currentWindow];
                currentCustomTaskPane.Visible = !currentCustomTaskPane.Visible;
            }
        }

        private void button15_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.AddAndExchangePageOrientation();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Shrinks the range's inline pictures with factor 0.5 and size type 1 but, unlike
        /// ResizeAndCenterShapes, does not re-centre them. The same message threshold applies: two
        /// or more pictures.
        /// </summary>
        private void button16_Click(object sender, RibbonControlEventArgs e)
        {
            Range myRange;
            WordTools.GetRange(out myRange);
            if (myRange != null)
            {
                WordTools.ResizeInlineShapes(myRange, 0.5f, 1f);
                if (myRange.InlineShapes.Count > 1)
                    MessageBox.Show(string.Format("{0}个插图调整完成！", myRange.InlineShapes.Count), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Same as button16_Click but with factor 0.9.
        /// </summary>
        private void button17_Click(object sender, RibbonControlEventArgs e)
        {
            Range myRange;
            WordTools.GetRange(out myRange);
            if (myRange != null)
            {
                WordTools.ResizeInlineShapes(myRange, 0.9f, 1f);
                if (myRange.InlineShapes.Count > 1)
                    MessageBox.Show(string.Format("{0}个插图调整完成！", myRange.InlineShapes.Count), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Greys every picture in the selection. WordTools.GrayscaleInlineShapes finds the range by
        /// itself, so no range is passed in.
        /// </summary>
        private void button18_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.GrayscaleInlineShapes();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Opens the shared clean-up dialog with argument 1. button20 passes 0 and button62 passes
        /// 2; the dialog chooses its behaviour from that value.
        /// </summary>
        private void button19_Click(object sender, RibbonControlEventArgs e)
        {
            FormClearBlank blankForm = new FormClearBlank(1);
            blankForm.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated resize-and-centre that calls ResizeAndCenterShapes with factor 0.6.
        /// </summary>
        private void button2_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            ResizeAndCenterShapes(0.6f, 1f);
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Same clean-up dialog as button19, opened with argument 0 and with no subscription gate.
        /// </summary>
        private void button20_Click(object sender, RibbonControlEventArgs e)
        {
            FormClearBlank blankForm = new FormClearBlank(0);
            blankForm.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated handler that opens the outline extraction form modally. The click is logged after
        /// the form closes.
        /// </summary>
        private void button21_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            FormOutline formOutline = new FormOutline();
            formOutline.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated handler for WordTools.ExtrackSelectedTables, which works on the current selection.
        /// </summary>
        private void button22_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            WordTools.ExtrackSelectedTables();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated picture counterpart of button22, calling WordTools.ExtrackSelectedInlineShapes.
        /// </summary>
        private void button23_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            WordTools.ExtrackSelectedInlineShapes();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Fits the tables and applies left alignment, the same call that button7 makes.
        /// </summary>
        private void button24_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.AutoFitTables("表内文字居左");
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated batch figure-caption form: FormBuildPictures with argument 0. button26 opens the
        /// same form with 1 and has no gate.
        /// </summary>
        private void button25_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            FormBuildPictures formBuildFigures = new FormBuildPictures(0);
            formBuildFigures.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Table-caption variant of the FormBuildPictures dialog (argument 1). It opens without the
        /// subscription check.
        /// </summary>
        private void button26_Click(object sender, RibbonControlEventArgs e)
        {
            FormBuildPictures formBuildTables = new FormBuildPictures(1);
            formBuildTables.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Wired to btnQuickQuote in the designer. It passes a CR-LF pair to
        /// WordTools.ClipboardAppend and does nothing else.
        /// </summary>
        private void button27_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.ClipboardAppend("\r\n");
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated handler that calls ResizeAndCenterShapes with factor 0.8.
        /// </summary>
        private void button3_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // Repaints the screen before the resize. ResizeAndCenterShapes repaints once more
            // itself.
            Globals.ThisAddIn.Application.ScreenRefresh();

            ResizeAndCenterShapes(0.8f, 1f);
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Opens the registration form modally.
        /// </summary>
        private void button32_Click(object sender, RibbonControlEventArgs e)
        {
            FormRegister f = new FormRegister();
            f.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Chat request built from the document. The cursor must sit on an empty paragraph directly
        /// below the question, and IsChatMode enforces that layout before anything is sent.
        /// </summary>
        private void button33_Click(object sender, RibbonControlEventArgs e)
        {
            string msg = string.Empty;
            if (!IsChatMode(out msg))
            {
                MessageBox.Show(msg);
                return;
            }

            // This handler relies on IsChatMode having already checked that the previous
            // paragraph exists and has text, and uses that text as the prompt.
            Paragraph lastP = Globals.ThisAddIn.Application.Selection.Paragraphs[1];
            // Previous() cannot be null here, because IsChatMode already returned false in that
            // case.
            Paragraph preP = lastP.Previous();
            string content = preP.Range.Text.Trim();
            // The request is dropped without a message when the question contains a listed
            // sensitive word, and the click is then not logged.
            if (SensitiveWords.ContainSensitiveWords(content)) return;
            // The returned task is kept in a local and not awaited, so the handler logs and
            // returns while the request is still running.
            var task = ChatGPT.GetChatgpt35ByPrompt(content);

            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Opens the login dialog, pre-filled with BaseInfor.username when a login result with a
        /// non-empty user name exists, and empty otherwise.
        /// </summary>
        private void button34_Click(object sender, RibbonControlEventArgs e)
        {
            FormLogin mydialog;
            if (ThisAddIn.userLoginRes!=null)
            {
                // Both conditions are needed: a login result can exist while its UserInfo.UserName
                // is null or empty, and that case also gets the blank dialog.
                if(ThisAddIn.userLoginRes.UserInfo.UserName != null && ThisAddIn.userLoginRes.UserInfo.UserName!=string.Empty)
                {
                    mydialog = new FormLogin(BaseInfor.username);
                }
                else
                {
                    mydialog = new FormLogin();

                }
                
            }
            else
            {
                mydialog = new FormLogin();
            }


            mydialog.ShowDialog();
            CommonTools.AddPdtOperLog(sender);

        }

        /// <summary>
        /// Opens the version and download form, sized to the active Word window.
        /// </summary>
        private void button35_Click(object sender, RibbonControlEventArgs e)
        {
            FormSysProductVersion myproductform = new FormSysProductVersion();
            float width = Globals.ThisAddIn.Application.ActiveWindow.Width;
            float height = Globals.ThisAddIn.Application.ActiveWindow.Height;
            // The cast binds before the multiplication, so the result is just the truncated window
            // size. For example, a width of 1200.7 gives (1200 * 5) / 5 = 1200.
            myproductform.Width = (int)width * 5 / 5;
            myproductform.Height = (int)height * 5 / 5;

            myproductform.ShowDialog();

            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Opens the named .dotx file through WordTools.LoadDotx, which looks up and opens the file
        /// by name.
        /// </summary>
        private void button36_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.LoadDotx("电子政务工程建设项目可行性研究报告编制要求-v1.2.20230506.dotx");
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Opens the scheme library preview form modally.
        /// </summary>
        private void button37_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.Scheme.FormSchemePreview mydialog = new ZenteVan.Forms.Scheme.FormSchemePreview();
            mydialog.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Each click adds a new 800-wide "AI" task pane holding a fresh UserControlAI. Earlier
        /// panes are not removed here.
        /// </summary>
        private void button38_Click(object sender, RibbonControlEventArgs e)
        {
            UserControlAI userControlAI = new UserControlAI();
            var customTaskPane = Globals.ThisAddIn.CustomTaskPanes.Add(userControlAI, "AI");
            customTaskPane.Width = 800;
            customTaskPane.Visible = true;
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Ungated resize-and-centre that calls ResizeAndCenterShapes with factor 0.4.
        /// </summary>
        private void button39_Click(object sender, RibbonControlEventArgs e)
        {
            ResizeAndCenterShapes(0.4f, 1f);
            CommonTools.AddPdtOperLog(sender);
        }


        /// <summary>
        /// Shared body of the resize-and-centre buttons. It repaints, takes the current range,
        /// scales the range's inline pictures by factor v with the given size type, then centres
        /// them.
        /// </summary>
        private static void ResizeAndCenterShapes(float v, float sizeType)
        {
            Globals.ThisAddIn.Application.ScreenRefresh();
            Range myRange;
            WordTools.GetRange(out myRange);
            if (myRange != null)
            {
                // The resize runs before the centring. Centring uses the paragraph alignment, so
                // the order only decides which call sees the new size first. Both calls use the
                // same range object.
                WordTools.ResizeInlineShapes(myRange, v, sizeType);
                WordTools.AlignCenterInlineShapes(myRange);
                // With a single picture no message is shown. For example, a range with 3 pictures
                // reports "3个插图调整完成！".
                if (myRange.InlineShapes.Count > 1)
                    MessageBox.Show(string.Format("{0}个插图调整完成！", myRange.InlineShapes.Count), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Inserts a caption with the label "图" at the cursor. The second argument, true, is passed
        /// unchanged to WordTools.InsertCaptionLabels. button5 does the same with "表".
        /// </summary>
        private void button4_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.InsertCaptionLabels("图",true);
            CommonTools.AddPdtOperLog(sender);
        }

        private void button5_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.InsertCaptionLabels("表",true);
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// First-column counterpart of button1, applying the "表内文字居中" style to the first column.
        /// </summary>
        private void button6_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.SetStyle_TableFirstColumn("表内文字居中");
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// button7, button8 and button9 differ only in the style name given to AutoFitTables: left,
        /// right and centre.
        /// </summary>
        private void button7_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.AutoFitTables("表内文字居左");
            CommonTools.AddPdtOperLog(sender);
        }

        private void button8_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.AutoFitTables("表内文字居右");
            CommonTools.AddPdtOperLog(sender);
        }

        private void button9_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.AutoFitTables("表内文字居中");
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Checks the layout the chat handler needs. The paragraph holding the cursor must be
        /// blank, and the paragraph above it must exist and contain text. On failure the reason
        /// goes to msg. The selection, document and range locals are read but not used in the
        /// decision.
        /// </summary>
        private bool IsChatMode(out string msg)
        {
            bool result = true;
            msg = string.Empty;
            Selection selection = Globals.ThisAddIn.Application.Selection;
            System.Diagnostics.Debug.WriteLine(selection.Type);
            Document appDoc = Globals.ThisAddIn.Application.ActiveDocument;
            Range selectionRange = Globals.ThisAddIn.Application.Selection.Range;

            // 拿当前行的文字
            Paragraph lastP = Globals.ThisAddIn.Application.Selection.Paragraphs[1];
            // A blank paragraph's Range.Text is just "\r", which IsNullOrWhiteSpace treats as
            // blank. A cursor in "问题\r" fails here with the "current line not empty" message.
            if (!string.IsNullOrWhiteSpace(lastP.Range.Text))
            {
                msg = "聊天模式不规范，当前行不是空行，请将光标落在问题的下一行！";
                result = false;
                return result;
            }
            // 拿上一行的文字
            Paragraph preP = lastP.Previous();
            // The first paragraph of a document has no previous paragraph. Previous() then returns
            // null, and that is reported as "no question found".
            if (preP == null || string.IsNullOrWhiteSpace(preP.Range.Text))
            {
                msg = "聊天模式不规范，当前光标上一行没有发现问题，请将光标落在问题的下一行！";
                result = false;
                return result;
            }

            result = true;
            return result;
        }

        /// <summary>
        /// Succeeds only when the selection contains visible text. An insertion point, or a
        /// selection of only spaces and paragraph marks, yields false with a prompt to select the
        /// question.
        /// </summary>
        private bool IsInsertMode(out string msg)
        {
            bool result = true;
            msg = string.Empty;
            Selection selection = Globals.ThisAddIn.Application.Selection;
            System.Diagnostics.Debug.WriteLine(selection.Type);
            Document appDoc = Globals.ThisAddIn.Application.ActiveDocument;
            Range selectionRange = Globals.ThisAddIn.Application.Selection.Range;

            // 拿当前行的文字
            if (string.IsNullOrWhiteSpace(selectionRange.Text))
            {
                msg = "未选中问题，请选中问题后再提交请求！";
                result = false;
                return result;
            }

            result = true;
            return result;
        }

        /// <summary>
        /// Flips the active document's style lock on each click, using the toggle button as a
        /// trigger. It reads doc.EnforceStyle, inverts it, writes it back, and then passes the
        /// inverted value to Protect as enforceStyleLock.
        /// </summary>
        private void ProtectDocument()
        {
            Document doc = Globals.ThisAddIn.Application.ActiveDocument;

            Microsoft.Office.Interop.Word.WdProtectionType type = Microsoft.Office.Interop.Word.WdProtectionType.wdNoProtection;
            bool noReset = false;
            string password = "123";
            bool useIRM = false;
            bool enforceStyleLock = true;

            // If styles were locked, this unlocks them, and the other way round. The toggle
            // button's own Checked state is not consulted.
            enforceStyleLock = !doc.EnforceStyle;
            doc.EnforceStyle = enforceStyleLock;

            // The protection type is wdNoProtection, so the call serves only to apply the
            // style-lock flag together with the fixed password.
            doc.Protect(type, noReset, password, useIRM, enforceStyleLock);
            // The prompt is chosen from the value read back after Protect, so it reports what Word
            // actually holds.
            string promptStr = doc.EnforceStyle ? "切换到【格式保护】状态，请继续您的工作！" : "切换到【解除保护】，请务必谨慎编辑，及时切换到【格式保护】状态！";


            System.Windows.Forms.MessageBox.Show(promptStr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Starting at an insertion point, this walks back over blank paragraphs to the nearest
        /// non-blank one. If it reaches the start of the document, it puts a "no question" message
        /// in result and returns before changing anything. Otherwise, and for any non-IP selection,
        /// it types two paragraph marks at the selection.
        /// </summary>
        private void RegularFormatPrompt(out string result)
        {
            result = string.Empty;
            Selection selection = Globals.ThisAddIn.Application.Selection;
            System.Diagnostics.Debug.WriteLine(selection.Type);
            // The backwards search runs only for an insertion point. A real selection skips
            // straight to typing the paragraph marks.
            if (selection.Type == WdSelectionType.wdSelectionIP)
            {
                Document appDoc = Globals.ThisAddIn.Application.ActiveDocument;
                Range selectionRange = Globals.ThisAddIn.Application.Selection.Range;

                // 拿当前行的文字
                Paragraph lastP = Globals.ThisAddIn.Application.Selection.Paragraphs[1];
                Paragraph preP = lastP;
                // Blank means whitespace only, including the lone "\r" of an empty paragraph.
                // Reaching null inside the loop means there is nothing above the cursor.
                while (preP != null && string.IsNullOrWhiteSpace(preP.Range.Text))
                {
                    preP = preP.Previous();
                    if (preP == null)
                    {
                        result = "您当前未指定任何问题，请明确提问问题！";
                        return;
                    }
                }


                if (preP != null)
                    lastP = preP;

            }
            // Each TypeParagraph is preceded by a collapse to the end, so the two marks are added
            // one after the other rather than over the selected text.
            selection.Range.Collapse(WdCollapseDirection.wdCollapseEnd);
            selection.TypeParagraph();
            Globals.ThisAddIn.Application.Selection.Range.Collapse(WdCollapseDirection.wdCollapseEnd);
            selection.TypeParagraph();
        }

        /// <summary>
        /// Runs when the ribbon loads. It disables every tab4 control until login or start-up
        /// checks enable them, and hooks the shared synthesizer's events so the playback toggles
        /// follow the speech state.
        /// </summary>
        private void Ribbon1_Load(object sender, RibbonUIEventArgs e)
        {
            // Disabling happens here, before any start-up check can enable buttons.
            Ribbon1.SetAllRibbonButtonsEnabled(false);
            // 朗读开始/结束时同步播放、停止按钮的状态
            ThisAddIn.speech.SpeakStarted += Speech_SpeakStarted;
            ThisAddIn.speech.SpeakCompleted += Speech_SpeakCompleted;
        }




        /// <summary>
        /// Format-protection toggle, delegating to ProtectDocument.
        /// </summary>
        private void toggleButton1_Click(object sender, RibbonControlEventArgs e)
        {
            ProtectDocument();

            CommonTools.AddPdtOperLog(sender);

        }

        /// <summary>
        /// One button for play, pause and resume on ThisAddIn.speech. It first clears the stop
        /// toggle, then acts on the synthesizer state. When GetRange yields null, nothing is
        /// spoken, but the click is still logged.
        /// </summary>
        private void toggleButton2_Click(object sender, RibbonControlEventArgs e)
        {
            // Clears the stop toggle so the two buttons do not both show as pressed.
            toggleButton3.Checked = false;

            Range myRange;
            WordTools.GetRange(out myRange);
            if (myRange != null)
            {
                // Speaking leads to a pause, Paused leads to a resume, and any other state (Ready)
                // starts reading the range text asynchronously from the beginning.
                switch (ThisAddIn.speech.State)
                {
                    case System.Speech.Synthesis.SynthesizerState.Speaking:
                        // 如果正在播放，暂停语音播放
                        ThisAddIn.speech.Pause();
                        break;
                    case System.Speech.Synthesis.SynthesizerState.Paused:
                        // 如果已经暂停，恢复之前的语音播放
                        ThisAddIn.speech.Resume();
                        break;
                    default:
                        // 其他情况下，开始或重新开始语音播放
                        ThisAddIn.speech.SpeakAsync(myRange.Text);
                        break;
                }
                // System.Speech volume runs from 0 to 100 and rate from -10 to 10. These lines set
                // maximum volume and normal speed on every click, after the state change above.
                ThisAddIn.speech.Volume = 100;
                ThisAddIn.speech.Rate = 0;
            }
            CommonTools.AddPdtOperLog(sender);
        }
        /// <summary>
        /// Cancels queued and current speech whether the synthesizer is speaking or paused. In the
        /// Ready state the switch does nothing. In every case the play toggle is cleared.
        /// </summary>
        private void toggleButton3_Click(object sender, RibbonControlEventArgs e)
        {
            switch (ThisAddIn.speech.State)
            {
                case System.Speech.Synthesis.SynthesizerState.Speaking:
                    // 正在播放语音时，停止播放
                    ThisAddIn.speech.SpeakAsyncCancelAll();
                    break;
                case System.Speech.Synthesis.SynthesizerState.Paused:
                    // 已经暂停时，同样停止播放
                    ThisAddIn.speech.SpeakAsyncCancelAll();
                    break;
            }
            // Clears the play toggle even when nothing was playing, so the two buttons always end
            // unpressed after a stop click.
            toggleButton2.Checked = false;
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Raised by the synthesizer when an utterance ends, including after SpeakAsyncCancelAll.
        /// It un-presses both toggles so the ribbon does not stay in a "playing" look.
        /// </summary>
        private void Speech_SpeakCompleted(object sender, System.Speech.Synthesis.SpeakCompletedEventArgs e)
        {
            toggleButton2.Checked = false;
            toggleButton3.Checked = false;
        }

        private void Speech_SpeakStarted(object sender, System.Speech.Synthesis.SpeakStartedEventArgs e)
        {
        }

        /// <summary>
        /// Polishing request for the selected text, bound to the hidden button16. The selection
        /// must contain text. The prompt, a line break and the quoted selection are sent as one
        /// string with the key and model held in BaseInfor.
        /// </summary>
        private void button16_Click_1(object sender, RibbonControlEventArgs e)
        {
            string msg = string.Empty;
            // 判断是否是插入模式，否则提示后返回
            if (!IsInsertMode(out msg))
            {
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string prompt = "请对下面文字进行润色，使文字更流畅更专业:";


            string content = Globals.ThisAddIn.Application.Selection.Range.Text.Trim();

            // For example, selecting "系统设计" gives the prompt, then "\r\n", then “系统设计” in Chinese
            // quotation marks.
            string outString = prompt + "\r\n" + "“" + content + "”";
            System.Diagnostics.Debug.WriteLine(outString);
            // The 10000-character limit applies to the whole string, prompt and quotes included,
            // so a selection a little under 10000 characters is already refused.
            if (outString.Length > 10000)
            {
                MessageBox.Show("为防止系统崩溃，暂时限定为10000字符上限，请分段操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            // Only the user's text is checked for sensitive words, not the fixed prompt. A hit
            // returns silently and skips logging.
            if (SensitiveWords.ContainSensitiveWords(content)) return;
            var task = ChatGPT.GetChatgpt35ByPromptQuickly(outString, BaseInfor.base_gpt_apikey, BaseInfor.base_gpt_openapi_model);
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Runs Word's own spelling check over the whole active document, whatever is selected.
        /// </summary>
        private void button17_Click_1(object sender, RibbonControlEventArgs e)
        {
            Document myDocument = Globals.ThisAddIn.Application.ActiveDocument;
            myDocument.CheckSpelling();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Opens the quick-start guide document by file name through WordTools.LoadDotx.
        /// </summary>
        private void button28_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.LoadDotx("GardeBex快速使用指南.docx");
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Refreshes all fields and tables of contents through WordTools.UpdateFieldAndTocs, then
        /// shows a success message. button61 calls the same refresh without the message.
        /// </summary>
        private void button30_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.UpdateFieldAndTocs();
            MessageBox.Show("恭喜你，文档已完成目录及图标题注更新！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Starts a new scheme by opening the standard empty template, the same file the share and
        /// copy helpers below use.
        /// </summary>
        private void button31_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.LoadDotx("GARDEBEX标准空模板.dotx");
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Opens the load-into-template form modally. Its button is hidden in the designer.
        /// </summary>
        private void button29_Click(object sender, RibbonControlEventArgs e)
        {
            FormLoadDoc loadDocForm = new FormLoadDoc();
            loadDocForm.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Copies chapters into a document based on the standard template, with paragraph types
        /// identified, through WordTools.
        /// </summary>
        private void button30_Click_1(object sender, RibbonControlEventArgs e)
        {
            WordTools.CopyChaptersToTargetDocument_IdentifyParagraphTypes("GARDEBEX标准空模板.dotx");
            CommonTools.AddPdtOperLog(sender);
        }

        private void button30_Click_2(object sender, RibbonControlEventArgs e)
        {
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Replaces every custom task pane with a single 800-wide feedback pane. Panes from the AI
        /// and note-taking buttons are closed too.
        /// </summary>
        private void button33_Click_1(object sender, RibbonControlEventArgs e)
        {
            // 移除所有 CustomTaskPane
            foreach (var taskPane in Globals.ThisAddIn.CustomTaskPanes.ToList())
            {
                // The loop runs over a ToList snapshot, so removing panes does not change the
                // collection being enumerated.
                Globals.ThisAddIn.CustomTaskPanes.Remove(taskPane);
            }
            UserControlFeedBack userControlFeedBack = new UserControlFeedBack();
            var customTaskPane = Globals.ThisAddIn.CustomTaskPanes.Add(userControlFeedBack, "意见反馈");
            customTaskPane.Width = 800;
            customTaskPane.Visible = true;
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Bound to btAbout, the "recommend" button. The share dialog opens only when a login
        /// result exists; otherwise a message asks the user to register and log in, and the click
        /// is not logged.
        /// </summary>
        private void button30_Click_3(object sender, RibbonControlEventArgs e)
        {
            if (ThisAddIn.userLoginRes == null)
            {
                MessageBox.Show("对不起，您暂时无法将本系统推荐给他人，请确认完成注册并登录。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                AboutBoxShare share = new AboutBoxShare();
                share.ShowDialog();
                CommonTools.AddPdtOperLog(sender);
            }
        }

        private void button36_Click_1(object sender, RibbonControlEventArgs e)

        {
            Microsoft.Office.Interop.Word.Range myRange;
            WordTools.GetRange(out myRange);
            if (myRange != null)
            {
                int count = myRange.Paragraphs.Count;
                for (int i = count; i >= 1; i--)
                {
                    Paragraph p = myRange.Paragraphs[i];
                    Microsoft.Office.Interop.Word.Range range = p.Range;
                    range.Select();
                    range.Text = "abc\r\n";
                }
                MessageBox.Show(myRange.InlineShapes.Count.ToString() + "个插图调整完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            CommonTools.AddPdtOperLog(sender);

        }


        /// <summary>
        /// Opens the batch replace form modally.
        /// </summary>
        private void button40_Click(object sender, RibbonControlEventArgs e)
        {
            WordDocumentProcessor.FormReplaceInWordDocuments f = new WordDocumentProcessor.FormReplaceInWordDocuments();
            f.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Opens the Office image browser form modally.
        /// </summary>
        private void button41_Click(object sender, RibbonControlEventArgs e)
        {
            PRIRIMEX4ExcelAddIn.FormOfficeImages f = new PRIRIMEX4ExcelAddIn.FormOfficeImages();
            f.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Runs every second on the UI thread, because the designer sets a Windows Forms timer with
        /// a 1000 ms interval and enables it. button37.Enabled marks a logged-in ribbon, so nothing
        /// is checked while the buttons are disabled.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // When GetSysProductVersionClassList returns null for the product, the session is
            // treated as timed out or taken over elsewhere. Local and network features are
            // disabled and the ribbon is re-initialised, which in turn stops further checks until
            // the next login.
            if (button37.Enabled)
            {
                //  登录超时  或者账号被其他人使用
                if (ThisAddIn.GetSysProductVersionClassList(BaseInfor.product_name) == null)
                {
                    // This box is modal inside a timer tick, so the ticks that follow wait behind
                    // it rather than stacking more boxes.
                    MessageBox.Show("登录超时或者您的账号被其他人使用了，请重新登录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ThisAddIn.SetRibbonsLocal(false);
                    ThisAddIn.SetRibbonsNet(false);
                    ThisAddIn.IniRibbonsSuper();
                }

                // When the running version differs from the latest, each tick adds or removes a
                // trailing '*' on the upgrade button. The label blinks once per second: "升级下载"
                // becomes "升级下载*" and then "升级下载" again.
                if (BaseInfor.product_version != BaseInfor.product_version_latest)
                {
                    try
                    {
                        button35.Label = ModifyString(button35.Label, '*');
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Toggles a trailing marker character. If the string ends with specifiedChar, that one
        /// character is removed; otherwise it is appended. An empty string gets the character
        /// appended. Only one character is removed even when several trail, so "ab**" becomes
        /// "ab*".
        /// </summary>
        public string ModifyString(string inputString, char specifiedChar)
        {
            if (inputString.Length > 0 && inputString[inputString.Length - 1] == specifiedChar)
            {
                // 如果末尾已经是指定字符，则去掉末尾字符
                return inputString.Substring(0, inputString.Length - 1);
            }
            else
            {
                // 如果末尾不是指定字符，则增加末尾指定字符
                return inputString + specifiedChar;
            }
        }

        /// <summary>
        /// Writes each paragraph's raw text, paragraph mark included, to the debug output.
        /// </summary>
        private void PrintSelectedParagraphs(Range myRange)
        {
            Range selection = myRange;


            foreach (Paragraph paragraph in selection.Paragraphs)
            {
                string paragraphText = paragraph.Range.Text;
                System.Diagnostics.Debug.WriteLine(paragraphText);

            }

        }

        /// <summary>
        /// Clears the caption-like text that follows a picture. It takes the paragraph containing
        /// the range after the image and leaves it untouched when it is blank or spans more than
        /// one paragraph mark. Otherwise it deletes from the paragraph start up to the last
        /// whitespace, digit or guillemet found when scanning from the end.
        /// </summary>
        private void ProcessTextAfterImageParagraph(InlineShape image)
        {
            // 检查图片后是否有文字
            if (image?.Range.Next() != null)
            {
                Range paraRange = image?.Range.Next().Paragraphs[1].Range;
                if (!string.IsNullOrWhiteSpace(paraRange.Text))
                {
                    // For "图1 标题\r", Split gives ["图1 标题", ""], two parts, so processing
                    // continues. A range holding two paragraph marks gives three parts and
                    // returns.
                    string[] arr = paraRange.Text.Split('\r');
                    if (arr.Length > 2)
                    {
                        return;
                    }


                    // A paragraph's text ends with '\r', which is whitespace, so the scan stops at
                    // the last index straight away. The cut then covers everything except the
                    // paragraph mark.
                    int lastIndex = paraRange.Text.Length - 1;
                    while (lastIndex > 0)
                    {
                        char currentChar = paraRange.Text[lastIndex];
                        if (Char.IsWhiteSpace(currentChar) || Char.IsDigit(currentChar) || currentChar == '»' || currentChar == '«')
                        {
                            break;
                        }

                        lastIndex--;
                    }

                    // Worked example: "图1 标题\r" has length 6, so lastIndex is 5. The range becomes
                    // [Start, Start+5) and deleting it removes "图1 标题", leaving an empty
                    // paragraph.
                    paraRange.SetRange(paraRange.Start, paraRange.Start + lastIndex);
                    paraRange?.Delete();
                }
            }
        }

        /// <summary>
        /// Same steps as ProcessTextAfterImageParagraph, with the same checks, scan and deletion.
        /// </summary>
        private void ProcessTextAfterImage(InlineShape image)
        {
            // 检查图片后是否有文字
            if (image?.Range.Next() != null)
            {
                Range paraRange = image?.Range.Next().Paragraphs[1].Range;
                if (!string.IsNullOrWhiteSpace(paraRange.Text))
                {
                    string[] arr = paraRange.Text.Split('\r');
                    if (arr.Length > 2)
                    {
                        return;
                    }


                    int lastIndex = paraRange.Text.Length - 1;
                    while (lastIndex > 0)
                    {
                        char currentChar = paraRange.Text[lastIndex];
                        if (Char.IsWhiteSpace(currentChar) || Char.IsDigit(currentChar) || currentChar == '»' || currentChar == '«')
                        {
                            break;
                        }

                        lastIndex--;
                    }

                    paraRange.SetRange(paraRange.Start, paraRange.Start + lastIndex);
                    paraRange?.Delete();
                }
            }
        }

        /// <summary>
        /// Like ProcessTextAfterImage, but it reads the range two Next() steps past the image, and
        /// it processes only text longer than two characters instead of non-blank text.
        /// </summary>
        private void ProcessTextBelowImage(InlineShape image)
        {
            // 检查图片后是否有文字
            if (image?.Range.Next().Next() != null)
            {
                Range paraRange = image.Range.Next().Next();
                // A length of 2 or less, such as a lone "\r" or one character plus the mark,
                // leaves the document unchanged.
                if (paraRange.Text.Length > 2)
                {
                    string[] arr = paraRange.Text.Split('\r');
                    if (arr.Length > 2)
                    {
                        return;
                    }


                    int lastIndex = paraRange.Text.Length - 1;
                    while (lastIndex > 0)
                    {
                        char currentChar = paraRange.Text[lastIndex];
                        if (Char.IsWhiteSpace(currentChar) || Char.IsDigit(currentChar) || currentChar == '»' || currentChar == '«')
                        {
                            break;
                        }

                        lastIndex--;
                    }

                    paraRange.SetRange(paraRange.Start, paraRange.Start + lastIndex);
                    paraRange?.Delete();
                }
            }
        }

        /// <summary>
        /// Turns qualifying paragraphs in the selection into arrow lists through
        /// WordTools.RapidLists.
        /// </summary>
        private void button27_Click_1(object sender, RibbonControlEventArgs e)
        {
            WordTools.RapidLists();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Jumps to the next normal-style paragraph without final punctuation, starting from the
        /// stored index, and keeps the returned index for the next click.
        /// </summary>
        private void button30_Click_4(object sender, RibbonControlEventArgs e)
        {
            currentParagraphIndex = WordTools.FindNextNonPunctuatedParagraphWithStyleNormal(currentParagraphIndex);
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated "save and upgrade". A name that already ends in
        /// "-v&lt;major&gt;.&lt;minor&gt;.&lt;stamp&gt;" is saved as a new file with the minor
        /// version raised by 0.1 and a fresh stamp. Any other name triggers a one-time Save As
        /// dialog that suggests the versioned format.
        /// </summary>
        private void button42_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // 另存为或者升级为下一个版本
            Microsoft.Office.Interop.Word.Document doc = Globals.ThisAddIn.Application.ActiveDocument;

            // FullName is used for the folder and extension, so a document that has never been
            // saved gives no real folder here.
            string fullName = doc.FullName;
            string directory = System.IO.Path.GetDirectoryName(fullName);
            string name = doc.Name;
            string extension = System.IO.Path.GetExtension(fullName);
            // 获取文件名（不包含扩展名）
            string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(fullName);

            // 定义正则表达式模式
            string pattern = @"^.*-v\d+\.\d\.(20\d{10})$";

            // The pattern needs "-v", one or more major digits, a dot, exactly one minor digit, a
            // dot, and a 12-digit stamp starting with 20. "XX方案-v0.1.202402101958" matches;
            // "XX方案-v0.10.202402101958" does not, because the minor part has two digits.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            System.Text.RegularExpressions.Match match = regex.Match(fileNameWithoutExtension);
            System.Diagnostics.Debug.WriteLine(match);
            // A failed Match has Length 0, so 0 here means the name is not versioned yet.
            // 判断文件名是否符合要求
            if (match.Length == 0)
            {
                // The message explains the naming scheme before the Save As dialog opens, so a
                // user without a versioned name first learns the expected format.
                MessageBox.Show("快捷高效管理文档，格式初始化如下：[文档名]-v[主版本].[次版本(0-9)].[年月日小时分钟]！例如：XX方案-v0.1.202402101958", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // 文件名不符合要求，执行另存为操作
                saveFileDialog1.InitialDirectory = directory;
                saveFileDialog1.Filter = "Word 文档|*.docx";
                saveFileDialog1.Title = "另存为";
                // The suggested name includes the placeholder text for the user to replace, with
                // "-v0.1." and the current yyyyMMddHHmm stamp. A later click can then use the
                // upgrade branch.
                saveFileDialog1.FileName = "[替换掉你的文件名]" + "-v0.1." + DateTime.Now.ToString("yyyyMMddHHmm");





                // 显示保存文件对话框
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    // A cancelled dialog saves nothing. This branch does not log the click.
                    doc.SaveAs2(saveFileDialog1.FileName);
                }
            }
            else
            {
                // 进行升级
                string createFileString = CreateOfficeFileString(fileNameWithoutExtension);

                // The new file goes beside the current one with the same extension, so the old
                // version stays on disk.
                string newFilePath = System.IO.Path.Combine(directory, createFileString + extension);

                Microsoft.Office.Interop.Word.Document document = Globals.ThisAddIn.Application.ActiveDocument;
                // After SaveAs2, the open document is the new file, so the next click upgrades
                // from the new version number.
                document.SaveAs2(newFilePath);


                // Only the upgrade branch records the click.
                CommonTools.AddPdtOperLog(sender);
            }

        }

        /// <summary>
        /// Builds the next versioned base name. Worked example for "XX方案-v0.1.202402101958":
        /// LastIndexOf("-v") finds the '-', splitIndex points at 'v', the prefix becomes "XX方案-v",
        /// the tail "0.1.202402101958" yields "0.1" from the regex, 0.1 + 0.1 formats as "0.2", and
        /// the result is "XX方案-v0.2." followed by the current stamp.
        /// </summary>
        public string CreateOfficeFileString(string originalString)
        {
            // 提取文件名前缀
            int versionIndex = originalString.LastIndexOf("-v");
            // Without "-v", the first 'v' anywhere in the name is used. The caller only reaches
            // this method after its regex match, so "-v" is normally present.
            int splitIndex = versionIndex >= 0 ? versionIndex + 1 : originalString.IndexOf('v');
            string prefix = originalString.Substring(0, splitIndex) + "v";

            // 提取版本号并加 0.1
            string versionTail = originalString.Substring(splitIndex + 1);
            // Only one minor digit is read, so "1.9" becomes 2.0 and is written as "2.0". The
            // minor part rolls into the major one rather than going to 10.
            string versionString = Regex.Match(versionTail, "^\\d+\\.\\d").ToString();
            double version = double.Parse(versionString);
            double newVersion = version + 0.1;

            // The "0.0" format rounds to one decimal, which hides binary floating-point residue
            // such as 0.30000000000000004 from 0.2 + 0.1.
            string newVersionString = newVersion.ToString("0.0");
            string dateString = DateTime.Now.ToString("yyyyMMddHHmm");
            // 拼接新的文件名
            string createdString = prefix + newVersionString + "." + dateString;

            return createdString;
        }

        /// <summary>
        /// Gated export of the selected Word tables into a new visible Excel workbook, one sheet
        /// per table, named Table-1, Table-2 and so on. Each table goes through the clipboard so
        /// that merged cells paste as merged ranges.
        /// </summary>
        private void button44_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // 提取表到excel
            Thread thread = new Thread(new ThreadStart(() =>
            {
                // This body runs on a separate STA thread, which clipboard Copy and Paste require.
                // The handler does not wait for it.
                Microsoft.Office.Interop.Word.Range myRange;
                WordTools.GetRange(out myRange);

                if (myRange != null)
                {
                    // With no table in the range, the user is told to reselect before Excel is
                    // started.
                    if (myRange.Tables.Count < 1)
                    {
                        MessageBox.Show("当前选中区域无表格，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // 创建新的Excel应用程序及工作表
                    Microsoft.Office.Interop.Excel.Application myApplication = new Microsoft.Office.Interop.Excel.Application() { Visible = true, WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMaximized };
                    // Workbooks.Add() creates the workbook with Excel's default sheet count.
                    Microsoft.Office.Interop.Excel.Workbook workbook = myApplication.Workbooks.Add();
                    // Adds Tables.Count − 1 sheets so that a one-sheet workbook ends with one
                    // sheet per table. For example, 3 tables add 2 sheets.
                    if (myRange.Tables.Count > 1)//如果大于1 ，需要增加工作表
                        workbook.Sheets.Add(Count: myRange.Tables.Count - 1);
                    try
                    {

                        // 循环遍历每个单表格格式
                        for (int i = 1; i < myRange.Tables.Count + 1; i++)
                        {
                            // Word table indexes are one-based, and so are Excel sheet indexes, so
                            // table i goes to sheet i.
                            Microsoft.Office.Interop.Word.Table table = myRange.Tables[i];
                            table.Select();
                            Selection selection = Globals.ThisAddIn.Application.Selection;
                            //  复制选中的表格到剪贴板
                            selection.Copy();
                            // 获取工作表
                            Microsoft.Office.Interop.Excel.Worksheet mySheet = workbook.Sheets[i];
                            // Sheet names become Table-1, Table-2 and so on. They are set before
                            // the paste.
                            mySheet.Name = $"Table-{i}";
                            // 解决导出到Excel合并单元格问题
                            mySheet.Paste();

                            // 设置列宽
                            mySheet.Cells.ColumnWidth = 255;
                            // Column width and row height are first set to 255, the Excel maximum
                            // for column width, so the pasted content is not cramped before
                            // AutoFit sizes it.
                            mySheet.Cells.RowHeight = 255;

                            //设置最优化列宽
                            mySheet.Cells.EntireColumn.AutoFit();
                            // AutoFit then shrinks every column and row to fit its content.
                            mySheet.Cells.EntireRow.AutoFit();
                        }
                    }
                    catch (Exception ex)
                    {
                        // 处理异常
                        System.Windows.Forms.MessageBox.Show("导出过程中发生错误：" + ex.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
            }));

            // 设置线程为STA模式
            thread.SetApartmentState(ApartmentState.STA);

            // 启动线程
            thread.Start();

            // The click is logged as soon as the thread starts, before the export finishes or
            // fails.
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Reports how many rows and columns the selection covers after extending from the given
        /// cell with SelectRow and then SelectColumn. The user's selection is changed as a side
        /// effect.
        /// </summary>
        public void GetMergedCellsInformation(Cell cell, out int mergeRows, out int mergeColumns)
        {
            cell.Select();

            Selection wordAppSelection = Globals.ThisAddIn.Application.Selection;



            // 选择整行
            wordAppSelection.SelectRow();
            // The row count is read before SelectColumn replaces the selection.
            mergeRows = wordAppSelection.Rows.Count;

            // 选择整列
            wordAppSelection.SelectColumn();
            mergeColumns = wordAppSelection.Columns.Count;
        }
        /// <summary>
        /// Plain save of the active document, the same as Word's own Save.
        /// </summary>
        private void button45_Click(object sender, RibbonControlEventArgs e)
        {
            Document myDoc = Globals.ThisAddIn.Application.ActiveDocument;
            myDoc.Save();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// button46, button51, button43, button53, button54 and button60 each set the active
        /// window's view type: outline, print layout, normal (draft), web, reading and print
        /// preview.
        /// </summary>
        private void button46_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.Application.ActiveWindow.View.Type = WdViewType.wdOutlineView;
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated "content to landscape" action. It cuts the current range, inserts a page with the
        /// opposite orientation through WordTools.AddAndExchangePageOrientation, and pastes the
        /// content there. The handler waits for the work to finish.
        /// </summary>
        private void button47_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.Word.Range myRange;

            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            WordTools.GetRange(out myRange);
            if (myRange != null)
            {
                // Cut and paste use the clipboard, so they run on an STA thread. Join below blocks
                // the ribbon click until the move is done.
                Thread thread = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        myRange.Select();
                        // The cut must happen before the orientation change, because the paste
                        // goes to wherever AddAndExchangePageOrientation leaves the selection.
                        Globals.ThisAddIn.Application.Selection.Cut();
                        // 插入方向
                        WordTools.AddAndExchangePageOrientation();
                        Globals.ThisAddIn.Application.Selection.Select();
                        Globals.ThisAddIn.Application.Selection.Paste();

                    }
                    catch (Exception ex)
                    {
                        // 处理异常
                        MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }));



                // 设置线程为STA模式
                thread.SetApartmentState(ApartmentState.STA);
                // 启动线程
                thread.Start();

                // 等待线程
                thread.Join();
            }
            // Logged after Join, so the click is recorded only after the move has finished or
            // failed.
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Opens Word's Table Properties dialog for the first table touching the selection. An
        /// empty table count shows a message and stops.
        /// </summary>
        private void button48_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.Word.Selection mySelection = Globals.ThisAddIn.Application.Selection;
            if (mySelection.Tables.Count == 0)
            {
                MessageBox.Show("选中范围内无表，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }
            // Only table 1 is selected, so the dialog's changes apply to that table even when the
            // selection covers several.
            Microsoft.Office.Interop.Word.Table table = mySelection.Tables[1];
            table.Select();
            Microsoft.Office.Interop.Word.Dialog myDialog = Globals.ThisAddIn.Application.Dialogs[WdWordDialog.wdDialogTableProperties];
            // 显示对话框
            myDialog.Show();

            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Selects the range, then moves the selection to the paragraph just before it.
        /// </summary>
        private void button49_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.Word.Range myRange;
            WordTools.GetRange(out myRange);
            if (myRange != null)
            {
                myRange.Select();
                Paragraph paragraph = myRange.Paragraphs[1];
                object missing = System.Type.Missing;
                // Moves the selection to the paragraph just before the start of the range; in the
                // first paragraph there is none and the selection stays on the range.
                paragraph.Previous(ref missing)?.Range.Select();
            }

            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Selects the heading under the cursor together with everything nested below it.
        /// </summary>
        private void button50_Click(object sender, RibbonControlEventArgs e)
        {
            SelectOutlineAndContent();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// In a protected document, unlocks the content of every group content control. An
        /// unprotected document is left as it is.
        /// </summary>
        private void EnableOutlineButtons()
        {
            Microsoft.Office.Interop.Word.Document doc = Globals.ThisAddIn.Application.ActiveDocument;
            if (doc != null)
            {
                Microsoft.Office.Interop.Word.Window win = doc.ActiveWindow;
                if (win != null)
                {
                    Microsoft.Office.Interop.Word.Document doc1 = win.Document;
                    // ProtectionType other than wdNoProtection means some protection is on. Only
                    // group controls are unlocked; other control types keep their lock.
                    if (doc1 != null && doc1.ProtectionType != WdProtectionType.wdNoProtection)
                    {
                        foreach (ContentControl contentControl in doc1.ContentControls)
                        {
                            if (contentControl.Type == WdContentControlType.wdContentControlGroup)
                            {
                                contentControl.LockContentControl = false;
                            }
                        }
                    }
                }             
            }            
        }

        private void button51_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.Application.ActiveWindow.View.Type = WdViewType.wdPrintView;
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated "keep headings only" action. It removes the range's tables and body-text
        /// paragraphs through DeleteNonOutlineContent.
        /// </summary>
        private void button52_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            Microsoft.Office.Interop.Word.Range myRange;
            WordTools.GetRange(out myRange);
            if (myRange != null)
                DeleteNonOutlineContent(myRange);
            CommonTools.AddPdtOperLog(sender);
        }

        private void button53_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.Application.ActiveWindow.View.Type = WdViewType.wdWebView;
            CommonTools.AddPdtOperLog(sender);
        }

        private void button54_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.Application.ActiveWindow.View.Type = WdViewType.wdReadingView;
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Demotes every heading in the selection by one level. An insertion point is refused, so a
        /// range must be selected.
        /// </summary>
        private void button55_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.Word.Selection mySelection = Globals.ThisAddIn.Application.Selection;
            System.Diagnostics.Debug.WriteLine(mySelection.Type);
            // wdSelectionIP means a bare cursor with nothing selected.
            if (mySelection.Type == WdSelectionType.wdSelectionIP)
            {
                MessageBox.Show("没有选中范围，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                if (mySelection.Range != null)
                {
                    SetOutlineBatchDemote(mySelection.Range);
                }
            }

            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Promote counterpart of button55, with the same refusal for a bare cursor.
        /// </summary>
        private void button56_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.Word.Selection mySelection = Globals.ThisAddIn.Application.Selection;
            System.Diagnostics.Debug.WriteLine(mySelection.Type);
            if (mySelection.Type == WdSelectionType.wdSelectionIP)
            {
                MessageBox.Show("没有选中范围，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                if (mySelection.Range != null)
                {
                    SetOutlineBatchPromote(mySelection.Range);
                }
            }

            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Demotes each non-body paragraph in the range by one outline level and leaves body text
        /// as it is. Only the first paragraph is checked up front: it must be a heading.
        /// </summary>
        public static void SetOutlineBatchDemote(Microsoft.Office.Interop.Word.Range myRange)
        {
            // 确定起始段落
            Microsoft.Office.Interop.Word.Paragraph startParagraph = myRange.Paragraphs[1];
            // Starting on body text is refused, even when headings follow later in the range.
            if (startParagraph.OutlineLevel == WdOutlineLevel.wdOutlineLevelBodyText)
            {
                MessageBox.Show("起始范围不对，请选中大纲范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // 当前选中区域包含的段落条数
            int count = myRange.Paragraphs.Count;
            // Count is read once before the loop, and demoting changes levels but not the number
            // of paragraphs, so indexes 1..count stay valid.
            for (int i = 1; i < count + 1; i++)
            {
                Microsoft.Office.Interop.Word.Paragraph p = myRange.Paragraphs[i];
                WdOutlineLevel level = p.OutlineLevel;
                if (level != WdOutlineLevel.wdOutlineLevelBodyText)
                {
                    p.OutlineDemote();
                }
            }
        }

        /// <summary>
        /// Promotes each heading in the range by one level. It refuses when the first paragraph is
        /// body text, or when it is already level 1, the top level.
        /// </summary>
        public static void SetOutlineBatchPromote(Microsoft.Office.Interop.Word.Range myRange)
        {
            // 确定起始段落
            Microsoft.Office.Interop.Word.Paragraph startParagraph = myRange.Paragraphs[1];
            if (startParagraph.OutlineLevel == WdOutlineLevel.wdOutlineLevelBodyText)
            {
                MessageBox.Show("选择范围不对，请选中大纲范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (startParagraph.OutlineLevel == WdOutlineLevel.wdOutlineLevel1)
            {
                // Only the first paragraph is tested for level 1. Later paragraphs are promoted
                // without this check.
                MessageBox.Show("已经是最高级别，无法再升级！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            // 当前选中区域包含的段落条数
            int count = myRange.Paragraphs.Count;
            // Same one-based walk as the demote method: body text is skipped, and every heading is
            // promoted once.
            for (int i = 1; i < count + 1; i++)
            {
                Microsoft.Office.Interop.Word.Paragraph p = myRange.Paragraphs[i];
                WdOutlineLevel level = p.OutlineLevel;
                if (level != WdOutlineLevel.wdOutlineLevelBodyText)
                {
                    p.OutlinePromote();
                }
            }
        }


        /// <summary>
        /// Expands the selection to a whole outline branch. It starts at the cursor's paragraph and
        /// takes every following paragraph whose outline level number is greater, meaning deeper or
        /// body text. It stops at the first paragraph at the same or a higher level.
        /// </summary>
        private void SelectOutlineAndContent()
        {
            Microsoft.Office.Interop.Word.Document myDoc = Globals.ThisAddIn.Application.ActiveDocument;

            // 获取选中范围
            Microsoft.Office.Interop.Word.Range range = Globals.ThisAddIn.Application.Selection.Range;

            // 确认选中为大纲范围内
            range.Paragraphs.First.Range.Select();
            // The range is re-read from the selection so it now starts at the paragraph start
            // rather than at the cursor.
            range = Globals.ThisAddIn.Application.Selection.Range;
            // Outline levels 1 to 9 are headings and body text is 10. Starting on body text would
            // therefore take nothing below it, so it is refused.
            Microsoft.Office.Interop.Word.WdOutlineLevel outlineLevelForRange = range.Paragraphs.First.OutlineLevel;
            if (outlineLevelForRange == WdOutlineLevel.wdOutlineLevelBodyText)
            {
                MessageBox.Show("当前选中范围不是大纲级别，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // 获取选中范围的起始位置
            int rangeStart = range.Start;

            // 获取选中范围的结束位置
            Microsoft.Office.Interop.Word.Paragraph myParagraph = range.Paragraphs.First;
            Microsoft.Office.Interop.Word.Paragraph nextParagraph = myParagraph.Next();
            int rangeEnd = myParagraph.Range.End;
            // Example: a level-2 heading followed by level-3, body text (10) and another level-2
            // paragraph. The loop takes the level-3 and body paragraphs, because 2 < 3 and 2 < 10,
            // and stops at the next level 2.
            while (nextParagraph != null && outlineLevelForRange < nextParagraph.OutlineLevel)
            {
                rangeEnd = nextParagraph.Range.End;
                nextParagraph = nextParagraph.Next();
                if (nextParagraph == null)
                {
                    break;
                }
            }
            // 创建一个新的Range对象，表示选中的范围
            Microsoft.Office.Interop.Word.Range selectedRange = myDoc.Range(rangeStart, rangeEnd);
            // The selection runs from the heading's start to the end of the last nested paragraph,
            // its paragraph mark included.
            selectedRange.Select();
        }


        /// <summary>
        /// Deletes every table in the range first, then every paragraph at body-text level, so that
        /// only headings remain. Both are listed before deleting, so no item is skipped.
        /// </summary>
        public void DeleteNonOutlineContent(Microsoft.Office.Interop.Word.Range selectedRange)
        {

            // 遍历选中范围的所有表格
            foreach (Microsoft.Office.Interop.Word.Table table in selectedRange.Tables.Cast<Microsoft.Office.Interop.Word.Table>().ToList())
            {
                table.Delete(); // 删除表格
            }

            // 遍历选中范围的所有段落
            foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in selectedRange.Paragraphs.Cast<Microsoft.Office.Interop.Word.Paragraph>().ToList())
            {
                // Deleting paragraph.Range also removes the paragraph mark, so no blank line is
                // left where body text was.
                if (paragraph.OutlineLevel == Microsoft.Office.Interop.Word.WdOutlineLevel.wdOutlineLevelBodyText)
                {
                    // 判断条件：段落为正文级别
                    paragraph.Range.Delete(); // 删除段落
                }
            }
        }

        /// <summary>
        /// Gated "clip and share" action. The range is copied into a new document from the standard
        /// template, saved under a versioned name in the cache folder and placed on the clipboard
        /// as a file, ready to paste into a chat program.
        /// </summary>
        private void button57_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.Word.Range myRange;
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            WordTools.GetRange(out myRange);
            if (myRange != null)
            {

                // The copy runs on its own thread and the handler does not wait, so the click is
                // logged while the file may still be saving.
                CopySelectedContentToNewDocument(myRange);

            }
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Builds a shareable file from the range. It pastes the range into a new template
        /// document, saves it in the cache folder with a versioned name, closes it, puts the file
        /// on the clipboard from an STA thread, opens the folder in Explorer and then starts the
        /// desktop chat program through CommonTools.
        /// </summary>
        private void CopySelectedContentToNewDocumentAndOpenWeChat(Microsoft.Office.Interop.Word.Range selectionRange)
        {
            Microsoft.Office.Interop.Word.Application application = new Microsoft.Office.Interop.Word.Application();

            Microsoft.Office.Interop.Word.Document newDoc = WordTools.LoadDotx("GARDEBEX标准空模板.dotx");
            if (newDoc == null) return;
            // 复制选中的内容到剪贴板
            selectionRange.Copy();
            // 创建新文档并复制内容

            newDoc.Range().Paste();

            // 生成保存路径
            int textLength = Math.Min(selectionRange.Paragraphs.First.Range.Text.Trim().Length, 10); // 最多提取 10 个字符
            // The file title is at most the first 10 characters of the trimmed first paragraph,
            // with characters invalid in file names removed. The same naming is used in the next
            // method.
            string firstLines = new string(selectionRange.Paragraphs.First.Range.Text.Trim().Take(textLength).ToArray());
            firstLines = string.Concat(firstLines.Split(Path.GetInvalidFileNameChars())); // 去掉文件名中不允许的字符（如 /、换行）
            string saveFileTitle = firstLines + "-v0.1." + DateTime.Now.ToString("yyyyMMddHHmm") + ".docx";
            string appPath = AppDomain.CurrentDomain.BaseDirectory;
            string savePath = Path.Combine(appPath, "Resources", "cache", saveFileTitle);

            // 保存文档
            newDoc.SaveAs2(savePath);

            // 关闭文档
            newDoc.Close();

            // 复制文件到剪贴板
            Thread thread = new Thread(new ThreadStart(() =>
            {
                // Clipboard.SetFileDropList needs an STA thread, hence the dedicated thread.
                Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection() { savePath });
            }));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            // 打开文件夹视图
            Process.Start("explorer.exe", Path.GetDirectoryName(savePath));
            // 打开微信
            CommonTools.StartWeChat();
        }

        // 将选中内容复制到新文档
        private void CopySelectedContentToNewDocument(Microsoft.Office.Interop.Word.Range selectionRange)
        {

            // Does the whole copy on one STA thread, so that the clipboard Copy, Paste and
            // SetFileDropList all run in an STA apartment. The thread opens a template document,
            // pastes the range at its end, saves it in Resources\cache under the add-in base
            // folder, puts the file on the clipboard and shows it in Explorer.
            Thread thread = new Thread(new ThreadStart(() =>
            {
                Microsoft.Office.Interop.Word.Document newDoc = WordTools.LoadDotx("GARDEBEX标准空模板.dotx");
                if (newDoc == null) return;

                // When LoadDotx returns null, the thread ends without copying or saving anything.
                newDoc.Range().MoveEnd();

                // The source range is selected before the copy, so the user sees what was clipped.
                selectionRange.Select();
                // 复制选中的内容到剪贴板
                selectionRange.Copy();
                // 粘贴到新文档末尾

                newDoc.Paragraphs.Last.Range.Paste();

                // Example: a first paragraph "项目背景与建设目标说明\r" trims to 11 characters and is cut to
                // 10, giving "项目背景与建设目标说-v0.1.202402101958.docx". That name matches the version
                // pattern button42 expects.
                int textLength = Math.Min(selectionRange.Paragraphs.First.Range.Text.Trim().Length, 10); // 最多提取 10 个字符
                string firstLines = new string(selectionRange.Paragraphs.First.Range.Text.Trim().Take(textLength).ToArray());
                firstLines = string.Concat(firstLines.Split(Path.GetInvalidFileNameChars())); // 去掉文件名中不允许的字符（如 /、换行）
                string saveFileTitle = firstLines + "-v0.1." + DateTime.Now.ToString("yyyyMMddHHmm") + ".docx";
                string appPath = AppDomain.CurrentDomain.BaseDirectory; // 当前应用程序的路径
                // The cache folder sits under the add-in's base directory, not beside the source
                // document.
                string fileFullName = Path.Combine(appPath, "Resources", "cache", saveFileTitle); // 保存文件的路径

                // 保存文档
                newDoc.SaveAs2(fileFullName);

                // Puts the saved file on the clipboard as a file drop, so pasting into a
                // file-aware program attaches the file itself.
                Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection() { fileFullName });

                // 打开文件夹视图并选中文件
                Process.Start("explorer.exe", "/select, " + fileFullName);
                // After Explorer is opened with the file highlighted, the new document is brought
                // to the front in Word.
                newDoc.Activate();
            }));

            // 设置线程为STA模式
            thread.SetApartmentState(ApartmentState.STA);

            // 启动线程
            thread.Start();
        }

        private void CopySelectedContentToNewDocument_old(Microsoft.Office.Interop.Word.Range selectionRange)
        {
            Microsoft.Office.Interop.Word.Document newDoc = WordTools.LoadDotx("GARDEBEX标准空模板.dotx");
            if (newDoc == null) return;

            newDoc.Range().MoveEnd();

            Thread thread = new Thread(new ThreadStart(() =>
            {
                // 复制选中的内容到剪贴板
                selectionRange.Select();
                selectionRange.Copy();
                // 粘贴到新文档末尾

                newDoc.Paragraphs.Last.Range.Paste();
            }));

            // 设置线程为STA模式
            thread.SetApartmentState(ApartmentState.STA);

            // 启动线程
            thread.Start();



            int textLength = Math.Min(selectionRange.Paragraphs.First.Range.Text.Trim().Length, 10); // 最多提取 10 个字符
            string firstLines = new string(selectionRange.Paragraphs.First.Range.Text.Trim().Take(textLength).ToArray());
            firstLines = string.Concat(firstLines.Split(Path.GetInvalidFileNameChars())); // 去掉文件名中不允许的字符（如 /、换行）
            string saveFileTitle = firstLines + "-v0.1." + DateTime.Now.ToString("yyyyMMddHHmm") + ".docx";
            string appPath = AppDomain.CurrentDomain.BaseDirectory; // 当前应用程序的路径
            string fileFullName = Path.Combine(appPath, "Resources", "cache", saveFileTitle); // 保存文件的路径

            // 保存文档
            newDoc.SaveAs2(fileFullName);



            Thread thread1 = new Thread(new ThreadStart(() =>
            {
                Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection() { fileFullName });

            }));
            thread1.SetApartmentState(ApartmentState.STA);
            thread1.Start();
            
            // Try to set the file in the clipboard using a different approach
            CommonTools.TrySetClipboardFile(fileFullName);
            // 打开文件夹视图

            Process.Start("explorer.exe", "/select, " + Path.GetDirectoryName(fileFullName));
        }

        /// <summary>
        /// Gated smart fit: each inline picture in the range is reset to its original size, resized
        /// by WordTools.SmartResizeInlineShapes and centred, with a repaint after each one.
        /// </summary>
        private void button59_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            Microsoft.Office.Interop.Word.Range myRange;
            WordTools.GetRange(out myRange);
            if (myRange != null)
            {
                // The loop ends at the first embedded OLE object, so pictures after it in the
                // range are left as they are.
                foreach (InlineShape image in myRange.InlineShapes)
                {
                    if (image.Type == WdInlineShapeType.wdInlineShapeEmbeddedOLEObject)
                    {
                        break;
                    }


                    image.Reset();  //图片尺寸不合适的，重置一下，这样可以把原来缩小过的图片复位
                    // Runs after Reset, so the smart resize starts from the picture's native size
                    // and not from any earlier shrink.
                    WordTools.SmartResizeInlineShapes(image);
                    WordTools.AlignCenterInlineShapes(image);
                    Globals.ThisAddIn.Application.ScreenRefresh();
                }
            }

            // The count comes from the whole range, OLE objects included, and shows only when it
            // is 2 or more.
            if (myRange != null && myRange.InlineShapes.Count > 1)
                MessageBox.Show(string.Format("{0}个插图调整完成！", myRange.InlineShapes.Count), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated Excel-to-table import form.
        /// </summary>
        private void button58_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            Forms.FormExcel2Tables f = new Forms.FormExcel2Tables();
            f.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Sets Enabled on every control in every tab4 group, and on the items inside menus, which
        /// Enabled on the menu alone would not reach. It is static and goes through
        /// Globals.Ribbons.Ribbon1, so it needs the ribbon to be created.
        /// </summary>
        public static void SetAllRibbonButtonsEnabled(bool enabled)
        {
            // Only tab4 is covered. tab1 is Office's built-in add-ins tab and is left as it is.
            foreach (RibbonGroup group in Globals.Ribbons.Ribbon1.tab4.Groups)
            {
                foreach (RibbonControl control in group.Items)
                {
                    control.Enabled = enabled;
                    // 菜单内的按钮也逐个设置（登录超时时 SetRibbonsLocal 会逐个禁用它们）
                    if (control is RibbonMenu menu)
                        foreach (RibbonControl item in menu.Items) item.Enabled = enabled;
                }
            }
        }


        /// <summary>
        /// Writes one row: group label, then the control's name, label, Office image id, image
        /// name, screen tip and super tip in columns 1 to 7.
        /// </summary>
        private static void ControlInfo2Sheet(Microsoft.Office.Interop.Excel.Worksheet sheet, int rowIndex, RibbonGroup group, ControlInfo controlInfo)
        {
            // 设置数据到单元格
            sheet.Cells[rowIndex, 1] = group.Label;
            // Cells are one-based, and ControlInfo fields left null give empty cells.
            sheet.Cells[rowIndex, 2] = controlInfo.Name;
            sheet.Cells[rowIndex, 3] = controlInfo.Label;
            sheet.Cells[rowIndex, 4] = controlInfo.OfficeImageId;
            sheet.Cells[rowIndex, 5] = controlInfo.ImageName;
            sheet.Cells[rowIndex, 6] = controlInfo.ScreenTip;
            sheet.Cells[rowIndex, 7] = controlInfo.SuperTip;
        }

        /// <summary>
        /// Ribbon信息：tab4 各组的控件（菜单内的按钮紧随菜单）逐行写入新建 Excel 工作表。
        /// </summary>
        private void button49_Click_1(object sender, RibbonControlEventArgs e)
        {
            // 创建新的Excel应用程序及工作表
            Microsoft.Office.Interop.Excel.Application myApplication = new Microsoft.Office.Interop.Excel.Application() { Visible = true, WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMaximized };
            // A new visible Excel instance gets one workbook, and its first sheet is renamed
            // "Ribbon".
            Microsoft.Office.Interop.Excel.Workbook workbook = myApplication.Workbooks.Add();
            Microsoft.Office.Interop.Excel.Worksheet mySheet = workbook.Sheets[1];
            mySheet.Name = "Ribbon";

            // Rows start at 1 with no header row.
            int rowIndex = 1;
            foreach (RibbonGroup group in tab4.Groups)
            {
                foreach (RibbonControl control in group.Items)
                {
                    // The post-increment gives each control its own row. Menus are followed by one
                    // row per contained item, in the same group.
                    ControlInfo2Sheet(mySheet, rowIndex++, group, GetControlInfo(control));
                    if (control is RibbonMenu menu)
                    {
                        foreach (RibbonControl item in menu.Items)
                            ControlInfo2Sheet(mySheet, rowIndex++, group, GetControlInfo(item));
                    }
                }
            }
            // Column widths are fitted once, after all rows are written.
            mySheet.Cells.EntireColumn.AutoFit();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Copies display properties from a ribbon control into a ControlInfo. Buttons, toggle
        /// buttons and menus fill label, image id and tips. Only RibbonButton also supplies
        /// ImageName. Separators and any other type keep just the Name.
        /// </summary>
        private static ControlInfo GetControlInfo(RibbonControl control)
        {
            ControlInfo controlInfo = new ControlInfo() { Name = control.Name };
            // The type pattern picks the first matching case. RibbonToggleButton is not a
            // RibbonButton, so toggles reach their own case.
            switch (control)
            {
                case RibbonButton button:
                    controlInfo.Label = button.Label;
                    controlInfo.OfficeImageId = button.OfficeImageId;
                    controlInfo.ImageName = button.ImageName;
                    controlInfo.ScreenTip = button.ScreenTip;
                    controlInfo.SuperTip = button.SuperTip;
                    break;
                case RibbonToggleButton toggleButton:
                    controlInfo.Label = toggleButton.Label;
                    controlInfo.OfficeImageId = toggleButton.OfficeImageId;
                    controlInfo.ScreenTip = toggleButton.ScreenTip;
                    controlInfo.SuperTip = toggleButton.SuperTip;
                    break;
                case RibbonMenu menu:
                    controlInfo.Label = menu.Label;
                    controlInfo.OfficeImageId = menu.OfficeImageId;
                    controlInfo.ScreenTip = menu.ScreenTip;
                    controlInfo.SuperTip = menu.SuperTip;
                    break;
            }
            return controlInfo;
        }



        private void button43_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.Application.ActiveWindow.View.Type = WdViewType.wdNormalView;
            CommonTools.AddPdtOperLog(sender);
        }

        private void button60_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.Application.ActiveWindow.View.Type = WdViewType.wdPrintPreview;
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Refreshes fields and tables of contents without the confirmation that button30_Click
        /// shows.
        /// </summary>
        private void button61_Click(object sender, RibbonControlEventArgs e)
        {
            WordTools.UpdateFieldAndTocs();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated clean-up dialog with argument 2, the same FormClearBlank used by button19 and
        /// button20.
        /// </summary>
        private void button62_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            FormClearBlank blankForm = new FormClearBlank(2);
            blankForm.ShowDialog();
            CommonTools.AddPdtOperLog(sender);
        }

        /// <summary>
        /// Gated removal of all inline pictures in the current range through
        /// WordTools.DeleteInlineShapes.
        /// </summary>
        private void button63_Click(object sender, RibbonControlEventArgs e)
        {
            if (BaseInfor.isSubscribed)
            {
                if (BaseInfor.isSubscribedExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，当前产品已过期，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (BaseInfor.isTrialExpired)
                {
                    MessageBox.Show("您正在使用的是付费高级功能，试用已结束，请联系系统管理员或作者(wx:evvilor2023)购买正式版！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            Microsoft.Office.Interop.Word.Range myRange;
            WordTools.GetRange(out myRange);
            if (myRange != null)
                WordTools.DeleteInlineShapes(myRange);
        }

        /// <summary>
        /// Opens the batch layout form modally. There is no subscription gate here.
        /// </summary>
        private void button64_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.FormBatchAll f = new Forms.FormBatchAll();
            f.ShowDialog();
        }
    }

}
