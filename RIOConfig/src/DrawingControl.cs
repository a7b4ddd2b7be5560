using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RIOConfig
{
    /// <summary>
    /// Stops a control from redrawing while it is changed, then redraws it once. The redraw switch
    /// is a Windows message; elsewhere only the final refresh is done.
    /// </summary>
    public static class DrawingControl
    {
        private const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        public static void SuspendDrawing(Control parent)
        {
            if (IsWindows)
            {
                SendMessage(parent.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public static void ResumeDrawing(Control parent)
        {
            if (IsWindows)
            {
                SendMessage(parent.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            }
            parent.Refresh();
        }
    }
}
