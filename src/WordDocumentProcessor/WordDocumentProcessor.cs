/*
 * Opens a Word file through the given Word application, changes its whole content range, saves it
 * and closes it. One method inserts a picture and the other replaces every match of a text. Each
 * closes the document in a finally block and writes a debug line only if no step threw.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Diagnostics;


namespace ZenteVan.WordDocumentProcessor
{
    public class WordDocumentProcessor
    {

        public static void ReplaceImageInSingleWordDocuments(Microsoft.Office.Interop.Word.Application app, string file, string newImagePath)
        {
            //打开文件
            Microsoft.Office.Interop.Word.Documents wordDocs = app.Documents;
            Microsoft.Office.Interop.Word.Document doc = wordDocs.Open(file);
            try
            {
                //取得文档内容范围
                Microsoft.Office.Interop.Word.Range r = doc.Content;
                // The document is saved only when a content range exists, and it is closed either way,
                // also when the insertion or the save throws.
                if (r != null)
                {
                    //在文档内容中插入一张图片
                    r.InlineShapes.AddPicture(newImagePath);
                    doc.Save();
                }
            }
            finally
            {
                //关闭文档
                doc.Close();
            }

            Debug.WriteLine(file + "图片字替换完成！");
        }

        public static void ReplaceContentInSingleWordDocuments(Microsoft.Office.Interop.Word.Application app, string file, string searchText, string replaceText)
        {
            //打开文件
            Microsoft.Office.Interop.Word.Documents wordDocs = app.Documents;
            Microsoft.Office.Interop.Word.Document doc = wordDocs.Open(file);

            // The document is closed also when the find or the save throws.
            try
            {
                Microsoft.Office.Interop.Word.Range r = doc.Content;
                if (r != null)
                {
                    r.Find.Text = searchText;
                    r.Find.Replacement.Text = replaceText;
                    // Boxed as object because Find.Execute takes every argument by ref.
                    object replaceAll = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
                    // Missing.Value leaves each other option at Word's default, so the text and
                    // replacement set on Find above are used.
                    object missing = System.Reflection.Missing.Value;
                    // replaceAll is the eleventh argument, the Replace parameter.
                    r.Find.Execute(ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                                   ref missing, ref missing, ref missing, ref missing, ref replaceAll, ref missing, ref missing, ref missing, ref missing);
                    // The document is saved even when nothing matched.
                    doc.Save();
                }
            }
            finally
            {
                //关闭文档
                doc.Close();
            }
           
            // An exception from opening, finding, saving or closing skips this line.
            Debug.WriteLine(file+"中文字替换完成！");
        }

    }
}
