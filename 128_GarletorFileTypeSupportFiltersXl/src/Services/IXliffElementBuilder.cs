/*
 * Builds XLIFF elements from framework data: codes and marked spans, along with their start and
 * end parts, are built from a metadata container, a segment from a segment content pair, and a
 * note from a comment.
 */
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IXliffElementBuilder
    {
        Segment BuildSegment(SegmentContentPair segmentContentPair);

        StandaloneCode BuildStandaloneCode(IMetaDataContainer metaDataContainer);

        SpanningCode BuildSpanningCode(IMetaDataContainer metaDataContainer);

        SpanningCodeStart BuildSpanningCodeStart(IMetaDataContainer metaDataContainer);

        /// <summary>
        /// The isClonedElementTransformed flag appears only on the two end-element builders, and it
        /// defaults to false.
        /// </summary>
        SpanningCodeEnd BuildSpanningCodeEnd(IMetaDataContainer metaDataContainer, bool isClonedElementTransformed = false);

        MarkedSpan BuildMarkedSpan(IMetaDataContainer metaDataContainer);

        MarkedSpanStart BuildMarkedSpanStart(IMetaDataContainer metaDataContainer);

        MarkedSpanEnd BuildMarkedSpanEnd(IMetaDataContainer metaDataContainer, bool isClonedElementTransformed = false);

        Note BuildNote(IComment comment);
    }
}
