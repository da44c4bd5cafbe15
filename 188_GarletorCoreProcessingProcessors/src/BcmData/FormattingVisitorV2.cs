/*
 * When the settings ask to ignore formatting, copies formatting group ids from tags in a new
 * source container onto the definitions of the visited tag pairs, and for paired tags also their
 * start tag content. The constructor first pairs source tag numbers with target tag numbers by
 * definition content. Visiting then recurses through segments, tag pairs, and comment, locked,
 * revision and terminology containers. Text, placeholders, structure tags, feedback and paragraphs
 * are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    public class FormattingVisitorV2 : BcmVisitor
    {
        private readonly MarkupDataContainer _newSource;
        /// <summary>
        /// Maps a source tag number to the number of a target tag whose definition has the same
        /// start and end tag content; SetMapper builds it and the visit methods only read it.
        /// </summary>
        private Dictionary<string, string> _tagPairIdMap;
        private readonly PerfectMatchSettingsV2 _settings;

        public FormattingVisitorV2(PerfectMatchSettingsV2 settings, MarkupDataContainer newSource,
            MarkupDataContainer newTarget)
        {
            _settings = settings;
            _newSource = newSource;
            SetMapper(newSource, newTarget);
        }

        private void SetMapper(MarkupDataContainer source, MarkupDataContainer target)
        {
            var sourceTags = source.AllSubItems.OfType<TagPair>().ToList();
            var targetTags = target.AllSubItems.OfType<TagPair>().ToList();
            _tagPairIdMap = new Dictionary<string, string>();
            // Only the first min(source, target) source tags get paired: with 3 source and 2
            // target tag pairs, the third source tag gets no entry.
            var maxIndex = Math.Min(sourceTags.Count, targetTags.Count);
            for (var i = 0; i < maxIndex; i++)
            {
                // Find returns the first matching target tag, so two source tags with identical
                // start and end content both map to the same target number, and a repeated source
                // tag number keeps the last match.
                var newTag = targetTags.Find(x =>
                    x.Definition.StartTagContent == sourceTags[i].Definition.StartTagContent &&
                    x.Definition.EndTagContent == sourceTags[i].Definition.EndTagContent);
                if (newTag?.Definition != null)
                {
                    _tagPairIdMap[sourceTags[i].TagNumber] = newTag.TagNumber;
                }
            }
        }

        public override void VisitCommentContainer(CommentContainer commentContainer)
        {
            VisitChildren(commentContainer);
        }

        public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
        {
            VisitChildren(lockedContentContainer);
        }

        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            VisitChildren(revisionContainer);
        }

        public override void VisitSegment(Segment segment)
        {
            VisitChildren(segment);
        }

        public override void VisitTagPair(TagPair tagPair)
        {
            if (_settings.IgnoreFormatting)
            {
                // The map is read backwards: a source tag qualifies when its mapped target number
                // equals this tag's number and it has a non-zero formatting group; the first such
                // tag in the new source is used.
                var sourceFormattedTag =
                    _newSource.GetAllChildren<TagPair>(x =>
                            _tagPairIdMap.ContainsKey(x.TagNumber) &&
                            _tagPairIdMap[x.TagNumber] == tagPair.TagNumber && x.Definition.FormattingGroupId != 0)
                        .FirstOrDefault();
                if (sourceFormattedTag != null)
                {
                    tagPair.Definition.FormattingGroupId = sourceFormattedTag.Definition.FormattingGroupId;
                    tagPair.Definition.StartTagContent = sourceFormattedTag.Definition.StartTagContent;
                }

                // This runs after the mapped copy, so a tag with the same number inside a
                // non-empty locked container overrides the group set above; when several locked
                // containers match, the last one wins.
                foreach (var lockedContentContainer in
                         _newSource.GetAllChildren<LockedContentContainer>(container => container.Count > 0))
                {
                    var lockedSourceTag =
                        lockedContentContainer.GetAllChildren<TagPair>(x => x.TagNumber == tagPair.TagNumber)
                            .FirstOrDefault();
                    if (lockedSourceTag != null && lockedSourceTag.Definition.FormattingGroupId != 0)
                    {
                        tagPair.Definition.FormattingGroupId = lockedSourceTag.Definition.FormattingGroupId;
                    }
                }
            }

            VisitChildren(tagPair);
        }

        private void VisitChildren(MarkupDataContainer container)
        {
            foreach (var markupData in container)
            {
                markupData.AcceptVisitor(this);
            }
        }

        public override void VisitText(TextMarkup text)
        {
        }

        public override void VisitStructure(StructureTag structureTag)
        {
        }

        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
        }

        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
        }

        public override void VisitParagraph(Paragraph paragraph)
        {
        }

        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
            VisitChildren(terminologyAnnotation);
        }
    }
}
