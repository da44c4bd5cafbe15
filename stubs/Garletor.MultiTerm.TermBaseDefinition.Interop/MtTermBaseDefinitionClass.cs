// Stand-in for the terminology engine's termbase definition wizard interop (a native host that isn't here):
// MtTermBaseDefinitionClass, the class that makes the wizard. The engine is not installed here, so making one fails with
// "class not registered" (0x80040154), as on a machine without it.
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.TermBaseDefinition.Interop
{
    public class MtTermBaseDefinitionClass : MtTermBaseDefinition
    {
        public MtTermBaseDefinitionClass()
        {
            throw NotRegistered();
        }

        private static COMException NotRegistered()
        {
            return new COMException("Retrieving the COM class factory for the terminology engine's termbase definition wizard failed: class not registered.",
                unchecked((int)0x80040154));
        }

        public virtual void ShowWizard() => throw NotRegistered();

        public virtual string GetObject() => throw NotRegistered();

        public virtual string GetDefinitionName() => throw NotRegistered();

        public virtual string GetDescription() => throw NotRegistered();
    }
}
