using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Where a message is about: a paragraph unit and segment in a bilingual document, a position in it, or a place in a native file.
    /// </summary>
    public interface IMessageLocation
    {
        ParagraphUnitId? ParagrahUnitId { get; }

        SegmentId? SegmentId { get; }

        TextLocation BilingualLocation { get; }

        /// <summary>
        /// The position in the paragraph, for a message about bilingual content.
        /// </summary>
        TextLocation ParagraphLocation { get; }

        NativeTextLocation NativeLocation { get; }

        string LocationDescription { get; }
    }
}
