using Microsoft.Office.Tools.Ribbon;

namespace ZenteVan
{
    partial class HighlightButton
    {
        RibbonButton ribbonButton;
    }
}
