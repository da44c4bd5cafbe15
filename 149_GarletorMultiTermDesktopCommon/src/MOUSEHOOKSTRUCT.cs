/*
 * Sequential mirror of the Win32 mouse-hook data structure; IntPtr fields keep pointer-sized
 * native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Desktop.Common
{
    [StructLayout(LayoutKind.Sequential)]
    public struct MOUSEHOOKSTRUCT
    {
        public POINT pt;
        public IntPtr hwnd;
        public int wHitTestCode;
        public IntPtr dwExtraInfo;
    }
}
