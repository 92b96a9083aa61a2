/*
 * Plain data holder for one Ribbon control's name, label, image identifiers and tip texts, with no
 * logic of its own.
 */
namespace ZenteVan
{
    /// <summary>
    /// Ribbon 控件信息，供 ControlInfo2Sheet 写入 Excel。
    /// </summary>
    public class ControlInfo
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string OfficeImageId { get; set; }
        public string ImageName { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
    }
}
