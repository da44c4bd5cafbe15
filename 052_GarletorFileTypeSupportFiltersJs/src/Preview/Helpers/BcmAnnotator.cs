/*
 * Marks segment pairs for preview by wrapping segment content in encoded text markers that carry
 * the target segment id. `BcmSegmentReferenceExtractor` reads these markers back and removes them.
 */
using System.Globalization;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.Json.Preview.Helpers
{
    internal class BcmAnnotator : AbstractBcmSegmentAnnotator
    {
        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

        protected override void AnnotateSegmentPair(SegmentPair segmentPair)
        {
            var source = segmentPair.Source;
            var target = segmentPair.Target;

            // For target id `5` this gives `GARLETOR/5/GARLETOR` and `GARLETOR/-/5/GARLETOR`. The
            // extractor decodes the text between the encoded `GARLETOR/` and `/GARLETOR` pieces,
            // so it gets `5` and `-/5`.
            var startingPoint = string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR",
                target.Id); 
            var endPoint = string.Format(CultureInfo.InvariantCulture, "GARLETOR/-/{0}/GARLETOR",
                target.Id);

            var startingPointEncoded = _annotationTranscoder.Encode(startingPoint);
            var endPointEncoded = _annotationTranscoder.Encode(endPoint);

            AddSegmentAnnotation(source, startingPointEncoded, endPointEncoded);
            // An empty target gets no markers; only the source is wrapped.
            if (target.Children.Count > 0)
            {
                AddSegmentAnnotation(target, startingPointEncoded, endPointEncoded);
            }
        }

        /// <summary>
        /// Left empty because all marking happens per pair in `AnnotateSegmentPair`.
        /// </summary>
        protected override void AnnotateSegment(Segment segment, string segmentId) { }

        private void AddSegmentAnnotation(Segment segment, string startAnnotation, string endAnnotation)
        {
            // The start marker goes in at index 0 and the end marker is appended, so they become
            // the first and last children. The extractor depends on this placement.
            var start = new TextMarkup(startAnnotation);
            segment.Insert(0, start);
            var end = new TextMarkup(endAnnotation);
            segment.Add(end);
        }
    }
}
