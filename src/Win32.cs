/*
 * Sends one key press to a window as a key-down message followed by a key-up message through
 * user32 SendMessage, which returns only after the window has handled each message.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ListItemEditor
{
    public static class Win32
    {
        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        const int WM_KEYDOWN = 0x100;
        const int WM_KEYUP = 0x101;
        const int WM_CHAR = 0x102;
        const int WM_SYSKEYDOWN = 0x104;
        const int WM_SYSKEYUP = 0x105;

        public static void SendKey(IntPtr hWnd, Keys key)
        {
            SendMessage(hWnd, WM_KEYDOWN, Convert.ToInt32(key), 0);
            SendMessage(hWnd, WM_KEYUP, Convert.ToInt32(key), 0);
        }
    }
}
