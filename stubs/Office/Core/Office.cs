// Stand-in for Microsoft.Office.Core (office.dll) as the Word stand-in uses it: CommandBars.ExecuteMso, Crop, MsoPictureColorType.
using System;

namespace Microsoft.Office.Core
{
    public class CommandBars
    {
        internal Action<string> Execute;

        /// <summary>Runs a built-in command by its idMso ("Cut", "Copy", "Paste") on the Word selection.</summary>
        public void ExecuteMso(string idMso)
        {
            if (Execute == null) throw new System.Runtime.InteropServices.COMException("ExecuteMso: " + idMso);
            Execute(idMso);
        }
    }

    public class Crop
    {
        private readonly Func<float> width, height;
        internal Crop(Func<float> width, Func<float> height) { this.width = width; this.height = height; }

        /// <summary>The picture's width in points before any resizing.</summary>
        public float PictureWidth => width();
        public float PictureHeight => height();
    }

    public enum MsoPictureColorType { msoPictureMixed = -2, msoPictureAutomatic = 1, msoPictureGrayscale = 2, msoPictureBlackAndWhite = 3, msoPictureWatermark = 4 }
}
