// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: ApplicationClass, the class
// that makes the engine's Application. The engine is not installed here, so making one fails with "class not
// registered" (0x80040154), as on a machine without it.
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.TMO.Interop
{
    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            throw NotRegistered();
        }

        internal static COMException NotRegistered()
        {
            return new COMException("Retrieving the COM class factory for the terminology engine's Application failed: class not registered.",
                unchecked((int)0x80040154));
        }

        public virtual TermbaseRepository LocalRepository => throw NotRegistered();

        public virtual MultiSearch MultiSearch => throw NotRegistered();
    }
}
