/*
 * Binds the Windows GDI DeleteObject function so managed code can free GDI object handles.
 */
using System;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Desktop.Platform
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Returns false if the handle is invalid or still selected into a device context.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
