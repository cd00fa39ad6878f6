using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Alderex.UI
{
    public static class FlashWindow
    {
        private const uint FLASHW_ALL = 3;

        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// Flashes the caption and taskbar button of the form the given number of times.
        /// </summary>
        public static bool Flash(Form form, uint count)
        {
            var info = new FLASHWINFO { hwnd = form.Handle, dwFlags = FLASHW_ALL, uCount = count };
            info.cbSize = (uint)Marshal.SizeOf(info);
            return FlashWindowEx(ref info);
        }
    }
}
