/*
 * Loads one font family once, in a static constructor, from a Resources\Fonts\FangZheng folder
 * under the application base directory, and exposes it as a read-only static property.
 */
using System;
using System.IO;
using System.Windows.Media;

namespace ZenteVan
{
    class MaterialDesignFonts
    {
        static MaterialDesignFonts()
        {
            string appPath = AppDomain.CurrentDomain.BaseDirectory;
            //本地字体文件夹
            string localFonts = Path.Combine(appPath, "Resources\\Fonts\\FangZheng\\");
            FangZheng = new FontFamily(new Uri("file:///" + localFonts), "./#FangZheng");
        }

        /// <summary>
        /// 方正粗宋
        /// </summary>
        public static FontFamily FangZheng { get; }
    }
}
