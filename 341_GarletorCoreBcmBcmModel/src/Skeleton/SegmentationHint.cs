namespace Garletor.Core.Bcm.BcmModel.Skeleton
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
