using System;
using System.Windows.Forms;

namespace TeltaTro.MelsaNex.Win32.User
{
    /// <summary>
    /// Wraps a native parent window's handle so WinForms dialogs can be owned by it.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        private IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get
            {
                return _hwnd;
            }
        }
    }
}
