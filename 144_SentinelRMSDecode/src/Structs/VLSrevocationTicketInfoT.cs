using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// The older license revocation ticket structure that the native ticket decode calls fill. No managed code reads its fields; the native library owns the layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct VLSrevocationTicketInfoT
    {
    }
}
