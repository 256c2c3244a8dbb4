/*
 * Returns the current process's main window handle, which is zero while it has no main window.
 */
using System;
using System.Diagnostics;

namespace taldario.PDFCreator.Setup.Banners.Helper
{
    public class WindowHandleProvider
    {
        public IntPtr GetMainWindowHandle() => Process.GetCurrentProcess().MainWindowHandle;
    }
}
