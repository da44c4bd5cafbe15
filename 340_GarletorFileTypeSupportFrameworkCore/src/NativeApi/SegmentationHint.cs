namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// How segmentation treats a tag at a segment boundary.
    /// </summary>
    public enum SegmentationHint
    {
        Undefined,
        MayExclude,
        Include,
        IncludeWithText,
        Exclude
    }
}
