/*
 * A setting that chooses how whitespace is treated: always preserved, normalized, or always
 * normalized.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Settings
{
    public enum WhitespaceHandling
    {
        AlwaysPreserve,
        Normalize,
        AlwaysNormalize
    }
}
