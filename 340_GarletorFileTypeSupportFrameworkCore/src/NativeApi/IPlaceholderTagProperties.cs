namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Properties of a placeholder tag.
    /// </summary>
    public interface IPlaceholderTagProperties : IAbstractTagProperties
    {
        /// <summary>
        /// The text the tag stands for (used for word counts and matching), or null.
        /// </summary>
        string TextEquivalent { get; set; }

        bool HasTextEquivalent { get; }

        SegmentationHint SegmentationHint { get; set; }

        /// <summary>
        /// True when the tag is white space a line may break at.
        /// </summary>
        bool IsBreakableWhiteSpace { get; set; }
    }
}
