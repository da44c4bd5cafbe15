using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// The newer revocation ticket structure that the extended ticket decode call fills. No managed code reads its fields; the native library owns the layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct VRT_REVOKE_TICKET_INFO
    {
    }
}
