/*
 * Sequential-layout mirror of the Win32 BITMAP structure; field order and types must stay as
 * declared for marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Desktop.Common
{
    //<URL>
    //See <see href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/gdi/bitmaps_8tjy.asp">MSDN Documentation for a similar structure</see>.
    //</URL> 
    [StructLayout(LayoutKind.Sequential)]
    public struct BITMAP
    {
        public int bmType;
        public int bmWidth;
        public int bmHeight;
        public int bmWidthBytes;
        /// <summary>
        /// Short fields match the native two-byte WORD members.
        /// </summary>
        public short bmPlanes;
        public short bmBitsPixel;
        public IntPtr bmBits;
    }
}
