/*
 * Drives Excel and Word through COM interop to list a workbook's sheet names and to move a sheet's
 * used range into Word. Each method does its Office work on a new STA thread, starts it and joins
 * it, so the caller blocks until that work ends. Excel is created from a CLSID and opens the given
 * file path. A sheet's used range is copied to the clipboard, then pasted into either a new
 * visible Word document or the active document of the add-in's Word application. Errors appear in
 * a message box and are not thrown to the caller.
 */
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ZenteVan.Forms
{
    class ExcelDocumentProcessor
    {
        /// <summary>
        /// Passed to Marshal.GetTypeFromCLSID so that Activator.CreateInstance can start the
        /// application's COM server.
        /// </summary>
        private static readonly Guid ExcelApplicationClsid = new Guid("00024500-0000-0000-C000-000000000046");
        private static readonly Guid WordApplicationClsid = new Guid("000209FF-0000-0000-C000-000000000046");

        /// <summary>
        /// Returns the names in the workbook's sheet order, or an empty list if anything fails.
        /// </summary>
        public static IEnumerable<string> RetrieveOfficeSheetList(string excelFile)
        {
            List<string> sheetList = new List<string>();
            Thread thread = new Thread(() =>
            {
                Excel.Application application = null;
                try
                {
                    //Works only on Sta thread
                    //Open the workbook
                    application = (Excel.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(ExcelApplicationClsid));

                    Excel.Workbook workbook = application.Workbooks.Open(excelFile);
                    // This reassigns the captured local, and the caller sees the new list only
                    // because Join waits for the thread first.
                    sheetList = (from Excel.Worksheet sheet in workbook.Sheets select sheet.Name).ToList();
                    // Passing false closes without saving or prompting, so the hidden instance can
                    // quit unattended.
                    workbook.Close(false);
                    application.Quit();
                }
                catch (Exception ex)
                {
                    // The hidden Excel is quit with its workbook; the message box is the only report
                    // the user gets, and the caller gets the empty list.
                    application?.Quit();
                    MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
            // The apartment state must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return sheetList;
        }

        /// <summary>
        /// Excel stays hidden and is quit afterwards, while the Word instance is made visible and
        /// left running with the pasted table.
        /// </summary>
        public static void ConvertOfficeSheet2Table(string excelFile, string sheetName)
        {
            Thread thread = new Thread(() =>
            {
                Excel.Application application = null;
                try
                {
                    //Works only on Sta thread
                    //Open the workbook
                    application = (Excel.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(ExcelApplicationClsid));

                    Excel.Workbook workbook = application.Workbooks.Open(excelFile);
                    // Sheets are looked up by name, so a missing name throws and is handled by the
                    // catch below.
                    var sheet = (Excel.Worksheet)workbook.Sheets[sheetName];
                    sheet.UsedRange.Copy();

                    Word.Application wordApp = (Word.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(WordApplicationClsid));
                    wordApp.Visible = true;
                    wordApp.Documents.Add();
                    // The paste comes before the workbook closes and Excel quits, while the copied
                    // range's source is still open.
                    wordApp.Selection.Paste();

                    workbook.Close(false);
                    application.Quit();
                }
                catch (Exception ex)
                {
                    application?.Quit();
                    MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }

        /// <summary>
        /// Pastes each named sheet into the add-in's active Word document, passing the three flags
        /// straight to PasteExcelTable; this Excel instance is shown maximized.
        /// </summary>
        internal static void ConvertOfficeSheet2Table(string excelFile,List<string> sheetNameList,
            bool linkToExcel,bool showBorders,bool useFormatting)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    //Works only on Sta thread
                    //Open the workbook
                    Excel.Application application = (Excel.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(ExcelApplicationClsid));
                    application.Visible = true;
                    application.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMaximized;
                    Excel.Workbook workbook = application.Workbooks.Open(excelFile);
                    // Reverse works in place on the caller's list, so the caller's list ends up
                    // reversed and sheets are pasted from last to first.
                    sheetNameList.Reverse();
                    sheetNameList.ForEach(sheetName =>
                    {
                        var sheet = (Excel.Worksheet)workbook.Sheets[sheetName];
                        // Each paste gets its own STA thread, and Join makes the pastes run one at
                        // a time in list order.
                        Thread insertThread = new Thread(() =>
                        {
                            try
                            {
                                sheet.UsedRange.Copy();
                                Microsoft.Office.Interop.Word.Document doc = Globals.ThisAddIn.Application.ActiveDocument;
                                Microsoft.Office.Interop.Word.Range range = Globals.ThisAddIn.Application.Selection.Range;
                                // Collapsing to the end turns the selection into an insertion
                                // point, so the table goes after the selected text instead of
                                // replacing it.
                                object direction = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd;
                                range.Collapse(ref direction);
                                range.Select();
                                range.PasteExcelTable(linkToExcel, showBorders, useFormatting);
                                // Adds a paragraph mark after the pasted table.
                                range.InsertParagraphAfter();
                            }
                            catch (Exception ex)
                            {
                                // The paste runs on its own thread, which the catch below does not cover.
                                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        });

                        insertThread.SetApartmentState(ApartmentState.STA);
                        insertThread.Start();
                        insertThread.Join();
                    });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
            // The caller waits here until every sheet has been pasted or an error has been shown.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }
    }
}
