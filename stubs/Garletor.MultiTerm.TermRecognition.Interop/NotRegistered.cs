// Stand-in helper for the term recognition engine's interop (a native host that isn't here): the error its classes give
// when made, as COM gives it on a machine where the engine is not installed.
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.TermRecognition.Interop
{
    internal static class NotRegistered
    {
        internal static COMException Error(string className)
        {
            return new COMException("Retrieving the COM class factory for component " + className
                + " failed: class not registered (the term recognition engine is not installed).", unchecked((int)0x80040154));
        }
    }
}
