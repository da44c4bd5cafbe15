/*
 * Extracts a paragraph's text with entity conversion and wraps each segment in placeholder span
 * markers, so each segment carries its id and a click handler naming its paragraph unit.
 * ExtractText must run first, because it stores the paragraph unit id that VisitSegment reads.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
    public class PreviewAttributeTextExtractionVisitor : TextExtractorWithEntitiesConversionVisitor
    {
        private string _paragraphUnitId;

        public PreviewAttributeTextExtractionVisitor(IEntityService entityService) : base(entityService) { }

        public override string ExtractText(IParagraph paragraph)
        {
            _paragraphUnitId = paragraph.Parent.Properties.ParagraphUnitId.Id;
            return base.ExtractText(paragraph);
        }

        public override void VisitSegment(ISegment segment)
        {
            string segmentId = segment.Properties.Id.Id;
            // Doubled braces become literal braces, and for segment 3 in unit p1 the handler reads
            // SelectSegment('p1','3').
            string startSpan = string.Format(
              "GARLETOR_SPAN_START_TAG_OPEN{{ id=GARLETOR_QUOTES{0}GARLETOR_QUOTES onclick=GARLETOR_QUOTES window.external.SelectSegment('{1}','{2}')GARLETOR_QUOTES GARLETOR_SPAN_START_TAG_CLOSE}}",
              segmentId, _paragraphUnitId, segmentId);
            TextBuilder.Append(startSpan);
            base.VisitSegment(segment);
            TextBuilder.Append(" GARLETOR_SPAN_END_MARKER");
        }
    }
}
