/*
 * Sequential mirror of the shell DLLVERSIONINFO structure.
 */
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Desktop.Common
{
    [StructLayout(LayoutKind.Sequential)]
    public struct DLLVERSIONINFO
    {
        /// <summary>
        /// Native callers expect this set to the struct's byte size.
        /// </summary>
        public int cbSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public int dwPlatformID;
    }
}
