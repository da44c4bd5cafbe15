using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi
{
    /// <summary>
    /// Where in a bilingual document a message is about.
    /// </summary>
    public class BilingualMessageLocation : IMessageLocation
    {
        public ParagraphUnitId? ParagrahUnitId { get; set; }

        public SegmentId? SegmentId { get; set; }

        /// <summary>
        /// The side of the segment the message is about.
        /// </summary>
        public ContentRestriction SourceOrTarget { get; set; }

        public TextLocation ParagraphLocation { get; set; }

        public TextLocation BilingualLocation => ParagraphLocation;

        public NativeTextLocation NativeLocation { get; set; }

        public string LocationDescription { get; set; }
    }
}
