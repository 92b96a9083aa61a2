/*
 * Fills a grid with one row per button, toggle button and menu on Ribbon1, giving the group label,
 * control name, label and OfficeImageId. The constructor walks every tab and group. AddRows
 * recurses into menus, so nested items are listed under the same group label right after their
 * menu's row. Controls of other types get no row.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace ZenteVan.PRIRIMEX4ExcelAddIn
{
    /// <summary>
    /// 系统图标处理：列出功能区各组控件及其 OfficeImageId。
    /// </summary>
    public partial class FormOfficeImages : Form
    {
        public FormOfficeImages()
        {
            InitializeComponent();
            foreach (RibbonTab tab in Globals.Ribbons.Ribbon1.Tabs)
                foreach (RibbonGroup group in tab.Groups)
                    AddRows(group.Label, group.Items);
        }

        private void AddRows(string groupLabel, IEnumerable<RibbonControl> controls)
        {
            foreach (RibbonControl control in controls)
            {
                switch (control)
                {
                    case RibbonButton button:
                        // Values are passed in the designer's column order: group, name, label,
                        // OfficeImageId.
                        dataGridView1.Rows.Add(groupLabel, button.Name, button.Label, button.OfficeImageId);
                        break;
                    case RibbonToggleButton toggleButton:
                        dataGridView1.Rows.Add(groupLabel, toggleButton.Name, toggleButton.Label, toggleButton.OfficeImageId);
                        break;
                    case RibbonMenu menu:
                        dataGridView1.Rows.Add(groupLabel, menu.Name, menu.Label, menu.OfficeImageId);
                        // Recursion also reaches menus inside menus, each level keeping the outer
                        // group label.
                        AddRows(groupLabel, menu.Items);
                        break;
                }
            }
        }
    }
}
