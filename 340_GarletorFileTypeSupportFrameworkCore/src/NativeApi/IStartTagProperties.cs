using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Properties of the start tag of a tag pair.
    /// </summary>
    public interface IStartTagProperties : IAbstractTagProperties
    {
        /// <summary>
        /// The formatting the tag pair applies to its content, or null.
        /// </summary>
        IFormattingGroup Formatting { get; set; }

        SegmentationHint SegmentationHint { get; set; }
    }
}
