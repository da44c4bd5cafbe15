/*
 * Sequential layout of the Win32 COPYDATASTRUCT sent with WM_COPYDATA: a caller value, a byte
 * count and a data pointer.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Garletor.Desktop.Common {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct COPYDATASTRUCT {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.SysUInt)]
        public IntPtr lpData;
    }
}
