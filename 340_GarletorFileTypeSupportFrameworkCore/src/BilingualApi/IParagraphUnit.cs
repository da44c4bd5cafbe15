using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A unit of content (a paragraph, or a structure item) with its source and target paragraphs.
    /// </summary>
    public interface IParagraphUnit : ICloneable
    {
        IParagraphUnitProperties Properties { get; set; }

        IParagraph Source { get; set; }

        IParagraph Target { get; set; }

        /// <summary>
        /// True for structure paragraph units (not localizable content).
        /// </summary>
        bool IsStructure { get; }

        /// <summary>
        /// The segment pairs of the paragraph unit, in source order.
        /// </summary>
        IEnumerable<ISegmentPair> SegmentPairs { get; }

        /// <summary>
        /// The segment pair with the id, or null.
        /// </summary>
        ISegmentPair GetSegmentPair(SegmentId id);

        /// <summary>
        /// The source segment with the id, or null.
        /// </summary>
        ISegment GetSourceSegment(SegmentId id);

        /// <summary>
        /// The target segment with the id, or null.
        /// </summary>
        ISegment GetTargetSegment(SegmentId id);
    }
}
