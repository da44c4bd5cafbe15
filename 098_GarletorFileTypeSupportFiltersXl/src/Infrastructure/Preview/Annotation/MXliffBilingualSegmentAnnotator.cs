/*
 * Tags each bilingual segment for the preview with a text item at index 0 that holds the encoded
 * "GARLETOR/<paragraphUnitId>DELIMITER<segmentId>/GARLETOR". HtmlGenerator.ExtractAnnotation takes
 * the first text item of a segment as this marker, removes it, and maps the decoded key to the
 * paragraph's HTML group id.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Annotation
{
    internal class MXliffBilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
    {
        private readonly IAnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();
        private const string IdCombinationFormat = "{0}DELIMITER{1}";

        /// <summary>
        /// The key joins the paragraph and segment ids, e.g. "p1DELIMITER3"; it is encoded inside
        /// the GARLETOR markers that HtmlGenerator cuts off.
        /// </summary>
        protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
        {
            var idCombination = string.Format(IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);
            var startAnnotation = _annotationTranscoder.Encode($"GARLETOR/{idCombination}/GARLETOR");
            AddSegmentAnnotation(segment, startAnnotation);
        }

        private void AddSegmentAnnotation(ISegment segment, string startAnnotation)
        {
            ITextProperties textualAnnotationProperties = PropertiesFactory.CreateTextProperties(startAnnotation);
            IText garletorAnnotationText = ItemFactory.CreateText(textualAnnotationProperties);
            // Index 0 puts the marker ahead of any other text, which is the position
            // ExtractAnnotation reads it from.
            segment.Insert(0, garletorAnnotationText);
        }
    }
}
