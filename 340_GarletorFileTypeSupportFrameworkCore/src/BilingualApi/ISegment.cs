using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// The source or target side of a segment pair.
    /// </summary>
    public interface ISegment : IAbstractMarkupDataContainer, IAbstractMarkupData
    {
        /// <summary>
        /// The properties of the segment pair; source and target segments share them.
        /// </summary>
        ISegmentPairProperties Properties { get; set; }

        /// <summary>
        /// The paragraph unit the segment is in.
        /// </summary>
        IParagraphUnit ParentParagraphUnit { get; }
    }
}
