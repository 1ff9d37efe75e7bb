using System;
using System.Runtime.InteropServices;

namespace Shared
{
    /// <summary>
    /// user32 接口：无边框窗体的拖动
    /// </summary>
    public class Win32
    {
        /// <summary>
        /// Capture must be released before SendMessage starts the window drag.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }
}
