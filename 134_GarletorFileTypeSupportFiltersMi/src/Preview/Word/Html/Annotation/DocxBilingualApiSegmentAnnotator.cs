/*
 * Marks each segment's start and end in Word content through the Bilingual API object model,
 * writing encoded text markers into the segment's items. Each marker names the paragraph unit and
 * the segment together, and new text items are built with ItemFactory and PropertiesFactory. Units
 * whose contexts carry illustration, diagram-data or chart metadata keys, or have type FLI, are
 * skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html.Annotation
{
    internal class DocxBilingualApiSegmentAnnotator : AbstractBilingualSegmentAnnotator
    {
        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

        // These metadata key values indicate text that is not part of the standard flow.
        // We (at least for now) do not add annotations to mark segments in these texts.
        private readonly List<string> _metadataIndicatingSkip = new List<string>
        {
            "NewIllustrationParagraph",
            "IllustrationParagraph",
            "DiagramDataModelFile",
            "ChartFile",
        };

        protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
        {
            // For paragraph unit pu1 and segment id 3 the reference is pu1DELIMITER3, which gives
            // the start marker GARLETOR/pu1DELIMITER3/GARLETOR and the end marker
            // GARLETOR/-/pu1DELIMITER3/GARLETOR.
            var segmentReference = $"{paragraphUnitId}DELIMITER{segment.Properties.Id.Id}";
            AddSegmentStartAnnotation(segment,  segmentReference);

            // The end marker is added before the placeholder pass, so a placeholder that is the
            // segment's last direct child gets its extra start marker placed before the end
            // marker, not after it.
            AddSegmentEndAnnotation(segment, segmentReference);

            AddExtraSegmentAnnotationAfterPlaceholders(segment, segmentReference);
        }

        protected override bool CanAnnotateParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Each context is tested against every skip key through MetaDataContainsKey; a single
            // hit on any context is enough to skip the unit.
            var hasIndicatorMetadata = paragraphUnit.Properties.Contexts.Contexts
                .Any(c => _metadataIndicatingSkip.Any(c.MetaDataContainsKey));

            var hasOtherIndicator = paragraphUnit.Properties.Contexts.Contexts
                .Any(context => context.ContextType == "FLI");

            // With no contexts at all, both checks are false and the unit is annotated.
            return !hasIndicatorMetadata && !hasOtherIndicator;
        }

        private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
        {
            var startMarkup = $"GARLETOR/{segmentReference}/GARLETOR";
            var annotationValue = _annotationTranscoder.Encode(startMarkup);

            var firstMarkup = segment.First();
            // An existing leading text item has the marker prefixed to its text properties;
            // otherwise a new text item is inserted at position 0.
            if(firstMarkup is IText foundTextMarkup)
            {
                foundTextMarkup.Properties.Text = annotationValue + foundTextMarkup.Properties.Text;
            }
            else
            {
                var annotationTextMarkup = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationValue));
                segment.Insert(0, annotationTextMarkup);
            }
        }

        private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
        {
            var endMarkup = $"GARLETOR/-/{segmentReference}/GARLETOR";
            var annotationValue = _annotationTranscoder.Encode(endMarkup);

            var lastMarkup = segment.Last();
            // This works like the start case: trailing text gets the marker appended, and any
            // other last item is followed by a new text item added at the end.
            if(lastMarkup is IText foundTextMarkup)
            {
                foundTextMarkup.Properties.Text += annotationValue;
            }
            else
            {
                var endMarkupTag = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationValue));
                segment.Add(endMarkupTag);
            }
        }

        private void AddExtraSegmentAnnotationAfterPlaceholders(ISegment segment, string segmentReference)
        {
            var startMarkup = $"GARLETOR/{segmentReference}/GARLETOR";
            var annotationValue = _annotationTranscoder.Encode(startMarkup);

            // Selects content-control, empty content-control and field placeholders by a
            // case-sensitive prefix test on their tag content, wherever AllSubItems finds them.
            var placeholders = segment.AllSubItems.OfType<IPlaceholderTag>()
                .Where(
                    pl =>
                        (pl.Properties.TagContent).StartsWith("<contentcontrol") ||
                        (pl.Properties.TagContent).StartsWith("<emptyContentControl") ||
                        (pl.Properties.TagContent).StartsWith("<field")).ToList();

            foreach(var placeholder in placeholders)
            {
                // Each marker is a new text item placed right after its placeholder in that
                // placeholder's parent, and is appended when the placeholder is the parent's last
                // item.
                var followingItemIndex = placeholder.IndexInParent + 1;
                if(followingItemIndex < placeholder.Parent.Count)
                {
                    placeholder.Parent.Insert(followingItemIndex, ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationValue)));
                }
                else
                {
                    placeholder.Parent.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationValue)));
                }
            }
        }
    }
}
