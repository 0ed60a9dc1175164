/*
 * Declares the user32 GetClientRect import, with a sequential RECT that matches the native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace TeltaTro.MelsaNex.Win32.User
{
    /// <summary>
    /// Imports from user32.dll.
    /// </summary>
    public static class User32
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Returns false on failure. The client rectangle's left and top are 0, so right and bottom
        /// are the width and height.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);
    }
}
