/*
 * Declares an empty class whose only member is a public parameterless constructor.
 */
using stdole;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;

namespace ZenteVan.Utils
{
    class OfficeIcons
    {
        public OfficeIcons() { }


    }
}
