/*
 * Builds up a list of excerpts. Append calls WordTools.ClipboardAppend with the line-break
 * delimiter, then shows the clipboard text in the box. Insert puts the clipboard text into the
 * document. Clear empties both the clipboard and the box.
 */
using System;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace ZenteVan.TaskPane.Excerpt
{
    /// <summary>
    /// 摘抄快捷窗：把选中内容依次追加到剪贴板并显示，可插入到光标处或清空。
    /// </summary>
    public partial class UserControlExcerpt : UserControl
    {
        //摘抄之间的分隔符
        private const string delimiter = "\r\n";

        public UserControlExcerpt()
        {
            InitializeComponent();
        }

        private void buttonAppend_Click(object sender, EventArgs e)
        {
            WordTools.ClipboardAppend(delimiter);
            //Word的段落标记\r在文本框中按换行显示
            textBoxExcerpts.Text = Clipboard.GetText().Replace("\r\n", "\r").Replace("\r", "\r\n");
        }

        private void buttonInsert_Click(object sender, EventArgs e)
        {
            //插入到光标处（选中内容之后）
            Word.Selection selection = Globals.ThisAddIn.Application.Selection;
            // Collapsing to the end moves the insertion point just past the selected text, so the
            // selected text stays as it is and the excerpts follow it.
            selection.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
            selection.InsertAfter(Clipboard.GetText());
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            WordTools.ClipboardClear();
            textBoxExcerpts.Text = "";
        }
    }
}
