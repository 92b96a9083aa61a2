// Stand-in for Microsoft.Office.Core.RibbonControlSize (Office core type library).
namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1
    }
}
