/*
 * Declares callback delegate shapes and the interop types for the shell folder browser. BrowseInfo
 * follows the Win32 BROWSEINFO layout field by field, and IMalloc exposes the COM task allocator.
 */
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Desktop.Common
{
    public delegate int WindowProcDelegate(System.IntPtr hwnd, uint msg, uint wParam, int lParam);

    internal delegate void UpdateDelegate();

    public delegate void ValidateFailedEventHandler(object sender, ValidateFailedEventArgs args);

    namespace FolderBrowserInternal
    {
        internal delegate int BrowseCallBackProc(System.IntPtr hwnd, int msg, System.IntPtr lp, System.IntPtr wp);

        internal struct BrowseInfo
        {
            public System.IntPtr hwndOwner;
            public System.IntPtr pidlRoot;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string displayname;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string title;
            public int flags;
            /// <summary>
            /// A delegate marshalled as a function pointer must stay referenced for as long as
            /// native code may call it, or the garbage collector can reclaim it.
            /// </summary>
            [MarshalAs(UnmanagedType.FunctionPtr)]
            public BrowseCallBackProc callback;
            public System.IntPtr lparam;
            public int image;
        }

        /// <summary>
        /// This is IID_IMalloc on an IUnknown-based interface, so the methods must keep this order
        /// to match the vtable; PreserveSig returns raw values instead of throwing on HRESULTs.
        /// </summary>
        [Guid("00000002-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
        internal interface IMalloc
        {
            [PreserveSig]
            System.IntPtr Alloc(System.IntPtr cb);

            [PreserveSig]
            System.IntPtr Realloc(System.IntPtr pv, System.IntPtr cb);

            [PreserveSig]
            void Free(System.IntPtr pv);

            [PreserveSig]
            System.IntPtr GetSize(System.IntPtr pv);

            [PreserveSig]
            int DidAlloc(System.IntPtr pv);

            [PreserveSig]
            void HeapMinimize();
        }
    }
}
