/*
 * Sequential mirror of the header-control hit-test structure sent with HDM_HITTEST.
 */
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Desktop.Common
{
    //<URL>
    //See <see href="http://msdn.microsoft.com/library/en-us/shellcc/platform/commctls/header/structures/hd_hittestinfo.asp?frame=true">MSDN Documentation</see>
    //</URL>
    [StructLayout(LayoutKind.Sequential)]
    public struct HD_HITTESTINFO
    {
        public POINT pt;
        /// <summary>
        /// Receives HeaderControlHitTestFlags bits describing where pt fell.
        /// </summary>
        public uint flags;
        public int iItem;
    }
}
