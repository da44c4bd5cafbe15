using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges
{
    /// <summary>
    /// The tags of the tracked change being written (w:ins or w:del with a new id, its author and
    /// its date).
    /// </summary>
    internal class RevisionTagCreator
    {
        private readonly DocxWriterContext _docxWriterContext;
        private readonly TrackChangesWriterContext _trackChangesWriterContext;
        private readonly DocxTextConversionService _docxTextConversionService;

        public RevisionTagCreator(DocxWriterContext docxWriterContext, TrackChangesWriterContext trackChangesWriterContext,
            DocxTextConversionService docxTextConversionService)
        {
            _docxWriterContext = docxWriterContext;
            _trackChangesWriterContext = trackChangesWriterContext;
            _docxTextConversionService = docxTextConversionService;
        }

        /// <summary>
        /// With isParagraphMark the change is that of a paragraph mark: one empty tag, in the
        /// paragraph mark's run properties.
        /// </summary>
        public virtual RevisionMarkerTag GetRevisionMarkerTag(bool isParagraphMark)
        {
            var properties = _trackChangesWriterContext.CurrentRevisionProperties;
            var tagName = _trackChangesWriterContext.IsInsideDeletedRevisionMarker ? "w:del" : "w:ins";
            var attributes = string.Format(CultureInfo.InvariantCulture, " w:id=\"{0}\"", _docxWriterContext.GetNextRevisionMarkerId);
            if (!string.IsNullOrEmpty(properties?.Author))
            {
                attributes += string.Format(" w:author=\"{0}\"", _docxTextConversionService.ConvertBackwardForAttributeValue(properties.Author));
            }

            if (properties?.Date != null)
            {
                attributes += string.Format(CultureInfo.InvariantCulture, " w:date=\"{0:yyyy-MM-ddTHH:mm:ssZ}\"", properties.Date.Value.ToUniversalTime());
            }

            return isParagraphMark
                ? new RevisionMarkerTag(string.Format("<{0}{1}/>", tagName, attributes), string.Empty)
                : new RevisionMarkerTag(string.Format("<{0}{1}>", tagName, attributes), string.Format("</{0}>", tagName));
        }
    }

    /// <summary>
    /// The start and end tags of a tracked change.
    /// </summary>
    internal class RevisionMarkerTag
    {
        public RevisionMarkerTag(string startTag, string endTag)
        {
            StartTag = startTag;
            EndTag = endTag;
        }

        public string StartTag { get; }

        public string EndTag { get; }
    }
}
