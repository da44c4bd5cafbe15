using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// A point in Windows API structures.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }
}
