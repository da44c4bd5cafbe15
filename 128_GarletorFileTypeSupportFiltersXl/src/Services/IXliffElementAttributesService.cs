/*
 * Copies the attributes of XLIFF elements into framework metadata containers, with one method for
 * each element kind: segments together with their source and target, standalone and spanning
 * codes, spanning code starts and ends, marked spans, and marked span starts and ends, and notes.
 */
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IXliffElementAttributesService
    {
        void SetSegmentAndSourceAndTargetAttributesToMetaDataContainer(Segment segment, IMetaDataContainer metaDataContainer);

        void SetStandaloneCodeAttributesToMetaDataContainer(StandaloneCode standaloneCode, IMetaDataContainer metaDataContainer);

        void SetSpanningCodeAttributesToMetaDataContainer(SpanningCode spanningCode, IMetaDataContainer metaDataContainer);

        void SetSpanningCodeStartAttributesToMetaDataContainer(SpanningCodeStart spanningCodeStart, IMetaDataContainer metaDataContainer);

        void SetSpanningCodeEndAttributesToMetaDataContainer(SpanningCodeEnd spanningCodeEnd, IMetaDataContainer metaDataContainer);

        void SetMarkedSpanAttributesToMetaDataContainer(MarkedSpan markedSpan, IMetaDataContainer metaDataContainer);

        void SetMarkedSpanStartAttributesToMetaDataContainer(MarkedSpanStart markedSpanStart, IMetaDataContainer metaDataContainer);

        void SetMarkedSpanEndAttributesToMetaDataContainer(MarkedSpanEnd markedSpanEnd, IMetaDataContainer metaDataContainer);

        /// <summary>
        /// Notes are the only element here that also needs the file id, passed in from outside the
        /// note itself.
        /// </summary>
        void SetNoteAttributesToMetaDataContainer(string fileId, Note note, IMetaDataContainer metaDataContainer);
    }
}
