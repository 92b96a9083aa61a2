// Stand-in plumbing: the one in-process clipboard that the Word and Excel stand-ins share
// (Word's Copy/Cut/Paste, Excel's Range.Copy and Worksheet.Paste).
using System.Collections.Generic;

namespace OfficeStubs
{
    public static class StubClipboard
    {
        /// <summary>Word's own copy of what was copied (opaque to Excel); null when Excel copied.</summary>
        public static object WordContent;

        /// <summary>Plain text of what was copied.</summary>
        public static string Text;

        /// <summary>Rows of cell texts of the first table copied (from Word or Excel); null when none.</summary>
        public static List<string[]> Grid;

        public static void Set(object wordContent, string text, List<string[]> grid)
        {
            WordContent = wordContent;
            Text = text;
            Grid = grid;
        }
    }
}
