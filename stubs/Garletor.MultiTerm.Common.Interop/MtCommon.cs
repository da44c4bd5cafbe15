// Stand-in for the terminology engine's common interop (a native host that isn't here): MtCommon, the engine's entry
// helper: it takes a termbase's schema and filter, strips an entry's entity tags, merges two entries and tells whether
// an entry passes the filter. Only the members its callers use. As a COM coclass interface, "new MtCommon()" makes an
// MtCommonClass.
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Common.Interop
{
    [ComImport]
    [Guid("5B0B9E32-6F4C-4C1E-9D47-3A2F7C1E8B10")]
    [CoClass(typeof(MtCommonClass))]
    public interface MtCommon
    {
        void SetSchema(string schema);

        void SetFilter(string filter, string sourceIndex, string targetIndex);

        bool ApplyFilter(string concept);

        string ReplaceOutEntryTags(string concept);

        string MergeEntries(string userName, string content, string mergeTo);
    }
}
