using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// The license code structure of the code generator, passed by reference to the decode and reset calls; the native library fills it. No managed code reads its fields; the native library owns the layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CodeT
    {
    }
}
