using System.Runtime.CompilerServices;

/// <summary>
/// The native function the adapter's glue calls: it belongs to the first framework's native engine, which is not
/// in the source, and is declared as the engine's functions are (extern, no body).
/// </summary>
internal partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void ary(IEventsToNativeContentHandler* handler, std.pc* pending);
}
