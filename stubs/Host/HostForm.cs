// The host example's window: it stands in for Word around the add-in. It shows the ribbon tab(s) of
// Ribbon1 (groups of buttons following Label/Enabled/Visible/Checked), the active document as text whose
// selection is Word's Selection, the visible custom task panes (each with a close button), a status line, File → Open / New /
// Save As, and a grid window for each workbook of a visible Excel stand-in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace Host
{
    internal class HostForm : Form
    {
        private const int RowsPerColumn = 3, RowHeight = 26;

        private readonly string documentPath;
        private readonly TabControl ribbonTabs = new TabControl { Dock = DockStyle.Top, Height = 240 };
        private readonly RichTextBox documentText = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, HideSelection = false, BackColor = Color.White, ForeColor = Color.Black, Font = new Font(FontFamily.GenericSansSerif, 11) };
        private readonly Panel paneArea = new Panel { Dock = DockStyle.Right, Width = 0 };
        private readonly ToolStripStatusLabel status = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Timer timer = new Timer { Interval = 300 };
        // What each ribbon control is shown as, to follow it live.
        private readonly List<(RibbonControl Model, Control View)> ribbonViews = new List<(RibbonControl, Control)>();
        private readonly Dictionary<CustomTaskPane, Panel> paneViews = new Dictionary<CustomTaskPane, Panel>();
        private readonly Dictionary<Excel.Workbook, (Form Form, int Changes)> workbookViews = new Dictionary<Excel.Workbook, (Form, int)>();

        private Word.Application word;
        private ZenteVan.ThisAddIn addIn;
        private ZenteVan.Ribbon1 ribbon;
        private string ribbonLayout;
        private Word.Document shownDocument;
        private string shownText;
        private bool syncing;

        public HostForm(string documentPath)
        {
            this.documentPath = documentPath;
            Text = "Word (stand-in)";
            Size = new Size(1280, 900);
            var file = new ToolStripMenuItem("文件(&F)");
            file.DropDownItems.Add("打开(&O)...", null, (s, e) => OpenDocument());
            file.DropDownItems.Add("新建(&N)", null, (s, e) => RunWord(NewDocument));
            file.DropDownItems.Add("另存为(&A)...", null, (s, e) => SaveDocumentAs());
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add("退出(&X)", null, (s, e) => Close());
            var windows = new ToolStripMenuItem("窗口(&W)");
            windows.DropDownOpening += (s, e) =>
            {
                windows.DropDownItems.Clear();
                foreach (Word.Document doc in word.Documents)
                    windows.DropDownItems.Add(new ToolStripMenuItem(doc.Name, null, (s2, e2) => RunWord(doc.Activate)) { Checked = doc == shownDocument });
            };
            var menu = new MenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { file, windows });
            var statusStrip = new StatusStrip();
            statusStrip.Items.Add(status);
            documentText.SelectionChanged += (s, e) => PushSelection();
            // The text box is added first so that it fills what the docked bars leave.
            Controls.AddRange(new Control[] { documentText, paneArea, ribbonTabs, menu, statusStrip });
            MainMenuStrip = menu;
            timer.Tick += (s, e) => RefreshAll();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Word starts with the document (or a blank one), then loads the add-in as VSTO does.
            word = new Word.Application { Visible = true };
            RunWord(() =>
            {
                if (documentPath != null) word.Documents.Open(Path.GetFullPath(documentPath));
                else NewDocument();
            });
            try
            {
                addIn = new ZenteVan.ThisAddIn(new ApplicationFactory(word), null);
                // The ribbon is created before Startup (as VSTO creates ribbon objects while loading), and
                // shown, raising its Load, after it.
                ribbon = ZenteVan.Globals.Ribbons.Ribbon1;
                addIn.RunStartup();
                ribbon.PerformLoad();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            RefreshAll();
            timer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer.Stop();
            try
            {
                addIn?.RunShutdown();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            base.OnFormClosed(e);
        }

        private void NewDocument()
        {
            var template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "dotx", "GARDEBEX标准空模板.dotx");
            if (File.Exists(template)) word.Documents.Add(template);
            else word.Documents.Add();
        }

        private void OpenDocument()
        {
            using (var dialog = new OpenFileDialog { Filter = "Word 文档 (*.docx;*.dotx)|*.docx;*.dotx|所有文件 (*.*)|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK) RunWord(() => word.Documents.Open(dialog.FileName));
        }

        private void SaveDocumentAs()
        {
            if (shownDocument == null) return;
            using (var dialog = new SaveFileDialog { Filter = "Word 文档 (*.docx)|*.docx", FileName = shownDocument.Name })
                if (dialog.ShowDialog(this) == DialogResult.OK) RunWord(() => shownDocument.SaveAs2(dialog.FileName));
        }

        /// <summary>Runs Word's or the add-in's code for the user: the selection goes to Word first, an
        /// exception is reported and the program goes on, and the window shows the result.</summary>
        private void RunWord(Action action)
        {
            PushSelection();
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            RefreshAll();
        }

        private void ShowError(Exception ex) => MessageBox.Show(this, ex.ToString(), "加载项错误", MessageBoxButtons.OK, MessageBoxIcon.Error);

        private void RefreshAll()
        {
            // The add-in changes documents, workbooks and the ribbon from its own threads too; a view
            // that can't be read now is read again at the next tick (an exception from a WinForms timer
            // would end the program under Mono).
            foreach (Action refresh in new Action[] { RefreshRibbon, RefreshDocument, RefreshPanes, RefreshWorkbooks, RefreshStatus })
            {
                try { refresh(); } catch (Exception) { }
            }
        }

        // ---- ribbon -------------------------------------------------------------------------------

        private void RefreshRibbon()
        {
            if (ribbon == null) return;
            var layout = new StringBuilder();
            foreach (var tab in ribbon.Tabs)
            {
                layout.Append(tab.Visible ? 'T' : 't');
                foreach (var group in tab.Groups)
                {
                    layout.Append(group.Visible ? 'G' : 'g');
                    foreach (var item in group.Items) layout.Append(item.Visible ? '1' : '0');
                }
            }
            if (layout.ToString() != ribbonLayout)
            {
                ribbonLayout = layout.ToString();
                BuildRibbon();
            }
            foreach (var (model, view) in ribbonViews)
            {
                var label = model is RibbonMenu ? model.Label + " ▾" : model.Label;
                if (view.Text != label) view.Text = label;
                view.Enabled = model.Enabled;
                if (model is RibbonToggleButton toggle) ((CheckBox)view).Checked = toggle.Checked;
            }
        }

        /// <summary>Lays out each visible group as columns of up to three controls (a large button
        /// takes a whole column, a separator starts a new one).</summary>
        private void BuildRibbon()
        {
            int selected = ribbonTabs.SelectedIndex;
            ribbonTabs.TabPages.Clear();
            ribbonViews.Clear();
            foreach (var tab in ribbon.Tabs.Where(t => t.Visible && t.Groups.Count > 0))
            {
                var page = new TabPage(tab.Label);
                var groups = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
                foreach (var group in tab.Groups.Where(g => g.Visible))
                {
                    var box = new GroupBox { Text = group.Label };
                    var columns = new List<List<Control>> { new List<Control>() };
                    foreach (var item in group.Items.Where(i => i.Visible))
                    {
                        var column = columns.Last();
                        bool large = item is RibbonButton b && b.ControlSize == Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
                        if ((item is RibbonSeparator || large || column.Count == RowsPerColumn) && column.Count > 0)
                            columns.Add(column = new List<Control>());
                        if (item is RibbonSeparator) continue;
                        var view = MakeView(item);
                        view.Height = large ? RowHeight * RowsPerColumn : RowHeight - 2;
                        column.Add(view);
                        if (large) columns.Add(new List<Control>());
                    }
                    int x = 6;
                    foreach (var column in columns.Where(c => c.Count > 0))
                    {
                        int width = column.Max(v => TextRenderer.MeasureText(v.Text, v.Font).Width + 20);
                        for (int row = 0; row < column.Count; row++)
                        {
                            column[row].SetBounds(x, 18 + row * RowHeight, width, column[row].Height);
                            box.Controls.Add(column[row]);
                        }
                        x += width + 2;
                    }
                    box.Size = new Size(Math.Max(x + 4, TextRenderer.MeasureText(group.Label ?? "", box.Font).Width + 16), 24 + RowHeight * RowsPerColumn);
                    groups.Controls.Add(box);
                }
                page.Controls.Add(groups);
                ribbonTabs.TabPages.Add(page);
            }
            if (selected >= 0 && selected < ribbonTabs.TabCount) ribbonTabs.SelectedIndex = selected;
        }

        private Control MakeView(RibbonControl item)
        {
            Control view;
            switch (item)
            {
                case RibbonToggleButton toggle:
                    var check = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, TextAlign = ContentAlignment.MiddleCenter };
                    check.Click += (s, e) => RunWord(toggle.PerformClick);
                    view = check;
                    break;
                case RibbonMenu menu:
                    var drop = new Button();
                    drop.Click += (s, e) => MakeMenu(menu).Show(drop, new Point(0, drop.Height));
                    view = drop;
                    break;
                default:
                    var button = new Button();
                    if (item is RibbonButton ribbonButton) button.Click += (s, e) => RunWord(ribbonButton.PerformClick);
                    view = button;
                    break;
            }
            view.Text = item is RibbonMenu ? item.Label + " ▾" : item.Label;
            view.Enabled = item.Enabled;
            toolTip.SetToolTip(view, string.Join("\n", new[] { item.ScreenTip, item.SuperTip }.Where(t => !string.IsNullOrEmpty(t))));
            ribbonViews.Add((item, view));
            return view;
        }

        /// <summary>A menu's items as they are when it drops down.</summary>
        private ContextMenuStrip MakeMenu(RibbonMenu menu)
        {
            var strip = new ContextMenuStrip();
            foreach (var item in menu.Items.Where(i => i.Visible))
            {
                switch (item)
                {
                    case RibbonSeparator _:
                        strip.Items.Add(new ToolStripSeparator());
                        break;
                    case RibbonButton button:
                        strip.Items.Add(new ToolStripMenuItem(button.Label, null, (s, e) => RunWord(button.PerformClick)) { Enabled = button.Enabled });
                        break;
                    case RibbonToggleButton toggle:
                        strip.Items.Add(new ToolStripMenuItem(toggle.Label, null, (s, e) => RunWord(toggle.PerformClick)) { Enabled = toggle.Enabled, Checked = toggle.Checked });
                        break;
                    case RibbonMenu sub:
                        var subItem = new ToolStripMenuItem(sub.Label) { Enabled = sub.Enabled };
                        subItem.DropDown = MakeMenu(sub);
                        strip.Items.Add(subItem);
                        break;
                }
            }
            return strip;
        }

        // ---- document -----------------------------------------------------------------------------

        /// <summary>Shows the active document's text, one character for each of Word's positions (paragraph
        /// and section marks as line breaks, pictures as ▣), and Word's selection.</summary>
        private void RefreshDocument()
        {
            var doc = word.Documents.Count > 0 ? word.ActiveDocument : null;
            var text = doc?.Content.Text ?? "";
            syncing = true;
            try
            {
                if (doc != shownDocument || text != shownText)
                {
                    shownDocument = doc;
                    shownText = text;
                    documentText.Text = TextAsShown(text);
                }
                var title = (doc == null ? "" : doc.Name + " - ") + "Word (stand-in)";
                if (Text != title) Text = title;
                if (doc != null)
                {
                    var selection = word.Selection;
                    int start = Math.Min(selection.Start, documentText.TextLength), end = Math.Min(selection.End, documentText.TextLength);
                    if (documentText.SelectionStart != start || SelectedLength != end - start) documentText.Select(start, end - start);
                }
            }
            finally
            {
                syncing = false;
            }
        }

        /// <summary>Word's text gives an end-of-cell (or end-of-row) mark as "\r\a" but counts it as one
        /// position, so it is shown as one character: ¤ for a cell, a line break for the row after it.</summary>
        private static string TextAsShown(string text)
        {
            var shown = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\a')
                {
                    shown.Append(i > 0 && text[i - 1] == '\a' ? '\n' : '¤');
                    i++;
                }
                else shown.Append(c == '\r' || c == '\f' || c == '\v' ? '\n' : c == '\u0001' ? '▣' : c);
            }
            return shown.ToString();
        }

        /// <summary>Word's selection is what the user selected in the text.</summary>
        private void PushSelection()
        {
            if (syncing || shownDocument == null || word.Documents.Count == 0 || word.ActiveDocument != shownDocument) return;
            word.Selection.SetRange(documentText.SelectionStart, documentText.SelectionStart + SelectedLength);
        }

        /// <summary>The selection's length in characters (Mono's SelectionLength counts each line break in it twice).</summary>
        private int SelectedLength => documentText.SelectedText.Length;

        // ---- task panes, Excel, status ------------------------------------------------------------

        /// <summary>Docks the visible task panes of the active document's window at the right.</summary>
        private void RefreshPanes()
        {
            var panes = addIn?.CustomTaskPanes?.ToList() ?? new List<CustomTaskPane>();
            foreach (var gone in paneViews.Keys.Except(panes).ToList())
            {
                paneViews[gone].Dispose();
                paneViews.Remove(gone);
            }
            int width = 0;
            foreach (var pane in panes)
            {
                bool show = pane.Visible && (pane.Document == null || pane.Document == shownDocument);
                if (!paneViews.TryGetValue(pane, out var view))
                {
                    if (!show) continue;
                    // The control lays out in the pane's size: the panel is sized first, and the control's handles are
                    // made before it is docked (Mono gives a multiline text box back its designed height when its handle is made).
                    view = new Panel { Dock = DockStyle.Right, Width = pane.Width, Height = paneArea.Height };
                    pane.Control.CreateControl();
                    pane.Control.Dock = DockStyle.Fill;
                    view.Controls.Add(pane.Control);
                    // The title bar's × hides the pane as Word's does: Visible goes false and VisibleChanged is raised.
                    var title = new Label { Text = pane.Title, Dock = DockStyle.Top, BackColor = SystemColors.ControlDark, ForeColor = Color.White };
                    var close = new Button { Text = "×", Dock = DockStyle.Right, Width = 24, FlatStyle = FlatStyle.Flat, ForeColor = Color.White };
                    close.Click += (s, e) => RunWord(() => pane.Visible = false);
                    title.Controls.Add(close);
                    view.Controls.Add(title);
                    paneArea.Controls.Add(view);
                    paneViews[pane] = view;
                }
                view.Visible = show;
                view.Width = pane.Width;
                if (show) width += pane.Width;
            }
            paneArea.Width = width;
        }

        /// <summary>A window for each workbook of a visible Excel: one grid per sheet, redrawn when it changes.</summary>
        private void RefreshWorkbooks()
        {
            var books = Excel.Application.VisibleApplications.SelectMany(a => a.Workbooks).ToList();
            foreach (var gone in workbookViews.Keys.Except(books).ToList())
            {
                workbookViews[gone].Form?.Close();
                workbookViews.Remove(gone);
            }
            foreach (var book in books)
            {
                if (workbookViews.TryGetValue(book, out var view) && (view.Form == null || view.Changes == book.Changes)) continue;
                int changes = book.Changes;
                var form = view.Form;
                if (form == null)
                {
                    form = new Form { Text = book.Name + " - Excel (stand-in)", Size = new Size(900, 600) };
                    form.Controls.Add(new TabControl { Dock = DockStyle.Fill });
                    form.FormClosed += (s, e) => { if (workbookViews.ContainsKey(book)) workbookViews[book] = (null, 0); };
                    form.Show(this);
                    workbookViews[book] = (form, -1);
                }
                var tabs = (TabControl)form.Controls[0];
                tabs.TabPages.Clear();
                foreach (Excel.Worksheet sheet in book.Sheets)
                {
                    var cells = sheet.Values.ToList();
                    var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersWidth = 60 };
                    int columns = Math.Max(1, cells.Count == 0 ? 0 : cells.Max(c => c.Key.Column));
                    for (int c = 1; c <= columns; c++) grid.Columns.Add("C" + c, ColumnName(c));
                    for (int r = cells.Count == 0 ? 0 : cells.Max(c => c.Key.Row); r > 0; r--) grid.Rows.Add();
                    foreach (var cell in cells) grid.Rows[cell.Key.Row - 1].Cells[cell.Key.Column - 1].Value = cell.Value;
                    foreach (DataGridViewRow row in grid.Rows) row.HeaderCell.Value = (row.Index + 1).ToString();
                    var page = new TabPage(sheet.Name);
                    page.Controls.Add(grid);
                    tabs.TabPages.Add(page);
                }
                workbookViews[book] = (form, changes);
            }
        }

        private static string ColumnName(int column)
        {
            var name = "";
            for (; column > 0; column = (column - 1) / 26) name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        private void RefreshStatus()
        {
            var text = new StringBuilder();
            if (shownDocument != null)
                text.Append("视图: ").Append(word.ActiveWindow.View.Type).Append("   拼写检查: ").Append(shownDocument.SpellingChecks).Append(" 次   ");
            if (word.LastDialog != null) text.Append("对话框: ").Append((Word.WdWordDialog)word.LastDialog.Type).Append("   ");
            var speech = ZenteVan.ThisAddIn.speech;
            text.Append("朗读: ").Append(speech.State);
            if (speech.LastSpokenText != null)
                text.Append(" “").Append(speech.LastSpokenText.Length > 30 ? speech.LastSpokenText.Substring(0, 30) + "…" : speech.LastSpokenText).Append('”');
            status.Text = text.ToString();
        }
    }
}
