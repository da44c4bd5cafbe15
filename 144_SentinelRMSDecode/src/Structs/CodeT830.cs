using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// The license code structure in the layout of code generator version 8.3.0, for the overloads that take it. No managed code reads its fields; the native library owns the layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CodeT830
    {
    }
}
