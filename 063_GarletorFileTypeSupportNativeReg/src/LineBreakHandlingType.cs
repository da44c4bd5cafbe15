/*
 * Enumerates three line-break treatments: remove, replace or keep.
 */
namespace Garletor.FileTypeSupport.Native.RegEx
{
    public enum LineBreakHandlingType
    {
        Remove,
        Replace,
        Keep
    }
}
