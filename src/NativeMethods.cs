/*
 * Imports the Win32 SetForegroundWindow call to bring a window forward by handle.
 */
using System;

namespace ZenteVan
{
    public class NativeMethods
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
