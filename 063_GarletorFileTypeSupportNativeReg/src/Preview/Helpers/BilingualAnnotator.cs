/*
 * Wraps each segment of a paragraph unit in encoded start and end annotation text so the segment
 * can be found again later, then hands the unit to the base processor. ProcessParagraphUnit stores
 * the unit id in a field before annotating, because AnnotateSegmentPairs reads that field to build
 * each segment's reference.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Native;

namespace Garletor.FileTypeSupport.Native.RegEx.Preview.Helpers
{
    internal class BilingualAnnotator : AbstractBilingualContentProcessor
    {
        private const string IdCombinationFormat = "{0}DELIMITER{1}";

        private string _paragraphUnitId;
        private readonly AnnotationTranscoder _annotationTranscoder;

        public BilingualAnnotator()
        {
            _annotationTranscoder = new AnnotationTranscoder();
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnitId = paragraphUnit.Properties.ParagraphUnitId.Id;

            AnnotateSegmentPairs(paragraphUnit.SegmentPairs);

            // The base call comes after annotation, so the unit it receives already carries the
            // markers.
            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void AnnotateSegmentPairs(IEnumerable<ISegmentPair> segmentPairs)
        {
            foreach (var segmentPair in segmentPairs)
            {
                var source = segmentPair.Source;
                var target = segmentPair.Target;
                // Example: unit id p1 and target id 3 give p1DELIMITER3. The target's id labels
                // the source as well.
                var reference = string.Format(CultureInfo.InvariantCulture, IdCombinationFormat, _paragraphUnitId, target.Properties.Id.Id);
                AnnotateSegments(source, target, reference);
            }
        }

        private void AnnotateSegments(ISegment source, ISegment target, string reference)
        {
            var startAnnotation = $"GARLETOR/{reference}/GARLETOR";
            // The end marker differs from the start marker only by the -/ prefix on its reference.
            var endAnnotation = $"GARLETOR/-/{reference}/GARLETOR";

            var startAnnotationEncoded = _annotationTranscoder.Encode(startAnnotation);
            var endAnnotationEncoded = _annotationTranscoder.Encode(endAnnotation);

            AddSegmentAnnotation(source, startAnnotationEncoded, endAnnotationEncoded);

            // An empty target gets no markers, but the source is always marked.
            if (target.Any())
            {
                AddSegmentAnnotation(target, startAnnotationEncoded, endAnnotationEncoded);
            }
        }

        private void AddSegmentAnnotation(ISegment segment, string startAnnotation, string endAnnotation)
        {
            var startProperties = new TextProperties { Text = startAnnotation };
            var startAdmDAta = new Text { Properties = startProperties };

            var endProperties = new TextProperties { Text = endAnnotation };
            var endAdmDAta = new Text { Properties = endProperties };

            // The start marker goes before the first item and the end marker after the last.
            segment.Insert(0, startAdmDAta);
            segment.Add(endAdmDAta);
        }
    }
}
