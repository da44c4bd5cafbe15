/*
 * Marks where each segment begins and ends in Word content by writing encoded text markers into
 * the segment's own items, all passed through one AnnotationTranscoder. Paragraph units tied to
 * illustration, diagram-data, chart or FLI contexts are left unmarked. In every other unit, each
 * segment gets a start marker, an end marker, and a repeat of the start marker after every
 * content-control or field placeholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Extensions;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html.Annotation
{
    public class DocxBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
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

        /// <summary>
        /// The end marker is added before the placeholder pass, so a placeholder that is the
        /// segment's last direct child gets its extra start marker inserted ahead of the end
        /// marker.
        /// </summary>
        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
            AddSegmentStartAnnotation(segment, segmentId);

            AddSegmentEndAnnotation(segment, segmentId);

            AddExtraSegmentAnnotationAfterPlaceholders(segment, segmentId);
        }

        protected override bool CanAnnotateParagraphUnit(ParagraphUnit paragraphUnit, FileSkeleton fileSkeleton)
        {
            // Looks up the skeleton's context definitions whose ids appear in the unit's context
            // list; ids without a definition simply drop out.
            var contexts = fileSkeleton.ContextDefinitions
                .Where(context => paragraphUnit.ContextList.Contains(context.Id)).ToList();

            var hasIndicatorMetadata = contexts
                .SelectMany(context => context.Metadata)
                .Any(meta => _metadataIndicatingSkip.Contains(meta.Key));

            var hasOtherIndicator = contexts
                .Any(context => context.TypeId == "FLI");

            // The unit is annotated only when no matched context has a skip key and none has type
            // FLI; a unit with no matched contexts passes.
            return !hasIndicatorMetadata && !hasOtherIndicator;
        }

        private void AddSegmentStartAnnotation(Segment segment, string segmentId)
        {
            // For segment id 7 the start marker reads GARLETOR/7/GARLETOR, and the end marker
            // below reads GARLETOR/-/7/GARLETOR.
            var startMarkup = $"GARLETOR/{segmentId}/GARLETOR";
            var annotationValue = _annotationTranscoder.Encode(startMarkup);

            var firstMarkup = segment.Children.First();
            // A leading text item takes the marker as a prefix, so no new item is made; any other
            // first item gets a new text item inserted before it at index 0.
            if(firstMarkup is TextMarkup foundTextMarkup)
            {
                foundTextMarkup.Text = annotationValue + foundTextMarkup.Text;
            }
            else
            {
                var annotationTextMarkup = new TextMarkup(annotationValue);
                segment.Insert(0, annotationTextMarkup);
            }
        }

        private void AddSegmentEndAnnotation(Segment segment, string segmentId)
        {
            var endMarkup = $"GARLETOR/-/{segmentId}/GARLETOR";
            var annotationValue = _annotationTranscoder.Encode(endMarkup);

            var lastMarkup = segment.Children.Last();
            if(lastMarkup is TextMarkup foundTextMarkup)
            {
                foundTextMarkup.Text += annotationValue;
            }
            else
            {
                var endMarkupTag = new TextMarkup(annotationValue);
                segment.Insert(segment.Children.Count, endMarkupTag);
            }
        }

        private void AddExtraSegmentAnnotationAfterPlaceholders(Segment segment, string segmentId)
        {
            var startMarkup = $"GARLETOR/{segmentId}/GARLETOR";
            var annotationValue = _annotationTranscoder.Encode(startMarkup);

            // Matching is a case-sensitive prefix test on each placeholder's raw tag content.
            var placeholders = segment.AllSubItems.OfType<PlaceholderTag>()
                .Where(
                    pl =>
                        pl.Definition.TagContent.StartsWith("<contentcontrol") ||
                        pl.Definition.TagContent.StartsWith("<emptyContentControl") ||
                        pl.Definition.TagContent.StartsWith("<field")).ToList();

            foreach(var placeholder in placeholders)
            {
                // The marker goes into the placeholder's own parent, right after it; when the
                // placeholder is that parent's last item, Add appends the marker instead.
                var followingItemIndex = placeholder.IndexInParent + 1;
                if(followingItemIndex < placeholder.Parent.Count)
                {
                    placeholder.Parent.InsertAt(followingItemIndex, new TextMarkup(annotationValue));
                }
                else
                {
                    placeholder.Parent.Add(new TextMarkup(annotationValue));
                }
            }
        }
    }
}
