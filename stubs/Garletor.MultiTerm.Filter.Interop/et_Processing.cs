// Stand-in for the terminology engine's filter interop (a native host that isn't here): et_Processing, what the
// component is set up to do with the object it is given.
namespace Garletor.MultiTerm.Filter.Interop
{
    public enum et_Processing
    {
        et_PROCESSING_ADD = 0
    }
}
