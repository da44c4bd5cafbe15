// Stand-in for the terminology engine's inputmodel interop (a native host that isn't here): MtInputModelClass, the class that
// makes the component. The engine is not installed here, so making one fails with "class not registered" (0x80040154),
// as on a machine without it.
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.InputModel.Interop
{
    public class MtInputModelClass : IMtCommonAccess
    {
        public MtInputModelClass()
        {
            throw NotRegistered();
        }

        private static COMException NotRegistered()
        {
            return new COMException("Retrieving the COM class factory for the terminology engine's input model component failed: class not registered.",
                unchecked((int)0x80040154));
        }

        public virtual void InitConnection(object Termbase, string TermbaseName, et_Processing Option) => throw NotRegistered();

        public virtual bool ShowWizardIsOK() => throw NotRegistered();

        public virtual string GetDefinitionName() => throw NotRegistered();

        public virtual string GetObject() => throw NotRegistered();

        public virtual string GetDescription() => throw NotRegistered();
    }
}
