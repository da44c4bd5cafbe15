/*
 * Does the same marking as the BCM annotator, but on bilingual API segments. Each segment gets an
 * encoded start marker at its front, an end marker at its back, and a repeated start marker after
 * each content-control or field placeholder. Markers join an adjacent IText where one is in place,
 * and otherwise become new text items built through ItemFactory and PropertiesFactory.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odt.Annotation
{
    public class OdtBilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
    {
        private readonly AnnotationTranscoder annotationTranscoder = new AnnotationTranscoder();

        protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
        {
            // The reference joins the paragraph unit id and the segment id. With unit "pu1" and
            // segment "4", the start marker becomes GARLETOR/pu1DELIMITER4/GARLETOR before
            // encoding, and the end marker GARLETOR/-/pu1DELIMITER4/GARLETOR.
            var segmentReference = $"{paragraphUnitId}DELIMITER{segment.Properties.Id.Id}";

            AddSegmentStartAnnotation(segment, segmentReference);
            AddSegmentEndAnnotation(segment, segmentReference);
            AddExtraSegmentAnnotationAfterPlaceholders(segment, segmentReference);
        }

        private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
        {
            var annotation = annotationTranscoder.Encode(string.Format("GARLETOR/{0}/GARLETOR", segmentReference));

            // First here and Last below need the segment to hold at least one item.
            var mdElem = segment.First();
            if (mdElem is IText td)
            {
                td.Properties.Text = annotation + td.Properties.Text;
            }
            else
            {
                var text = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotation));
                segment.Insert(0, text);
            }
        }

        private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
        {
            var annotation = annotationTranscoder.Encode(string.Format("GARLETOR/-/{0}/GARLETOR", segmentReference));

            var mdElem = segment.Last();
            if (mdElem is IText td)
            {
                td.Properties.Text = td.Properties.Text + annotation;
            }
            else
            {
                var text = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotation));
                segment.Add(text);
            }
        }

        private void AddExtraSegmentAnnotationAfterPlaceholders(ISegment segment, string segmentReference)
        {
            var annotation = annotationTranscoder.Encode(string.Format("GARLETOR/{0}/GARLETOR", segmentReference));

            // The filtered list is materialized before any insert, so new text items do not alter
            // the sequence being walked and are never matched themselves.
            var placeholderList = segment.AllSubItems.OfType<IPlaceholderTag>()
                .Where(pl => pl.Properties.TagContent.StartsWith("<contentcontrol")
                     || pl.Properties.TagContent.StartsWith("<field")).ToList();

            foreach (var ph in placeholderList)
            {
                // Inserting at IndexInParent + 1 places the marker right after the placeholder.
                // When that index equals the parent's Count, the placeholder is last, so Add
                // appends the marker instead.
                var annotationIndex = ph.IndexInParent + 1;
                if (annotationIndex < ph.Parent.Count)
                {
                    ph.Parent.Insert(annotationIndex, ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotation)));
                }
                else
                {
                    ph.Parent.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotation)));
                }
            }
        }
    }
}
