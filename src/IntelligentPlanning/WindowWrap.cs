/*
 * Wraps a raw window handle so it can be passed to WinForms calls that take an IWin32Window owner.
 */
using System;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class WindowWrap : IWin32Window
    {
        public IntPtr Handle
        {
            get { return this.handle; }
        }

        public WindowWrap(IntPtr handle)
        {
            this.handle = handle;
        }

        private IntPtr handle;
    }
}
