// Stand-in for the terminology engine's common interop (a native host that isn't here): MtCommonClass, the class that
// makes an MtCommon. The engine is not installed here, so making one fails with "class not registered".
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Common.Interop
{
    public class MtCommonClass : MtCommon
    {
        private const int ClassNotRegistered = unchecked((int)0x80040154);

        public MtCommonClass()
        {
            throw NotRegistered();
        }

        private static COMException NotRegistered()
        {
            return new COMException("Retrieving the COM class factory for component MtCommon failed: class not registered "
                + "(the terminology engine is not installed).", ClassNotRegistered);
        }

        public virtual void SetSchema(string schema) => throw NotRegistered();

        public virtual void SetFilter(string filter, string sourceIndex, string targetIndex) => throw NotRegistered();

        public virtual bool ApplyFilter(string concept) => throw NotRegistered();

        public virtual string ReplaceOutEntryTags(string concept) => throw NotRegistered();

        public virtual string MergeEntries(string userName, string content, string mergeTo) => throw NotRegistered();
    }
}
