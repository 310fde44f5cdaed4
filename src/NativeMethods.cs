/*
 * Declares Win32 calls from user32.dll and two constants used with them: the clipboard-update
 * window message and a show command that displays a window without activating it.
 */
using System;
using System.Runtime.InteropServices;

namespace Mivemex
{
    static class NativeMethods
    {
        public const int SW_SHOWNOACTIVATE = 4;
        public const int WM_CLIPBOARDUPDATE = 0x031D;

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool AddClipboardFormatListener(IntPtr hwnd);
    }
}
