// Stand-in helper for the terminology engine's server interop (a native host that isn't here): the error every object
// class gives when it is made, as COM gives it on a machine where the engine is not installed.
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Server.Interop
{
    internal static class NotRegistered
    {
        private const int ClassNotRegistered = unchecked((int)0x80040154);

        internal static COMException Error(string className)
        {
            return new COMException("Retrieving the COM class factory for component " + className
                + " failed: class not registered (the terminology engine is not installed).", ClassNotRegistered);
        }
    }
}
