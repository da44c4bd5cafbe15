// Stand-in for the terminology engine's layout interop (a native host that isn't here): et_Processing, what the
// component is set up to do with the object it is given.
namespace Garletor.MultiTerm.StyleSheet.Interop
{
    public enum et_Processing
    {
        et_PROCESSING_ADD = 0,
        et_P_UpdateOnly = 1
    }
}
