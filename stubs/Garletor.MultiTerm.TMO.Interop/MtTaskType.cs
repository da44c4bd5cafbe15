// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: MtTaskType, whether an
// import or export runs in its wizard or directly with its definition's settings.
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum MtTaskType
    {
        mtWizard = 0,
        mttskDirect = 1,

        // The same ways under the names callers use.
        mtWT_AUTOMATIC = mttskDirect,
        mtTaskTypeExportFile = mttskDirect,
        mtScript = mttskDirect
    }
}
