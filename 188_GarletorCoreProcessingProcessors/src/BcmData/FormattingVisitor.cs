/*
 * Copies formatting from a new source segment onto the tag pairs of the markup it visits. The
 * constructor pairs tag pairs of newSource and newTarget that have identical start and end
 * content, which must happen before any visit. When IgnoreFormatting is set, VisitTagPair uses
 * that pairing to pull the FormattingGroupId and start content from the matching new-source tag
 * pair. Segments, comments, revisions, locked content and terminology annotations are walked
 * recursively, while leaf items are left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    public class FormattingVisitor : BcmVisitor
    {
        private readonly MarkupDataContainer _newSource;
        /// <summary>
        /// Maps a new-source TagNumber to the TagNumber of a new-target tag pair with the same
        /// start and end content; it is filled once, in the constructor.
        /// </summary>
        private Dictionary<string, string> _tagPairIdMap;
        private readonly PerfectMatchSettings _settings;
        public FormattingVisitor(PerfectMatchSettings settings, MarkupDataContainer newSource, MarkupDataContainer newTarget)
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
            // Only the first min(source, target) source tag pairs are considered: with 3 source
            // and 2 target tag pairs, the third source tag gets no entry.
            var length = Math.Min(sourceTags.Count, targetTags.Count);
            for (var i = 0; i < length; i++)
            {
                // The search scans every target tag, not the i-th one, so two source tags with
                // identical content both map to the first matching target tag.
                var pair =
                    targetTags.FirstOrDefault(
                        x => x.Definition.StartTagContent == sourceTags[i].Definition.StartTagContent &&
                             x.Definition.EndTagContent == sourceTags[i].Definition.EndTagContent);
                // A source tag with no content match in the target stays unmapped.
                if (pair?.Definition == null)
                {
                    continue;
                }
                _tagPairIdMap[sourceTags[i].TagNumber] = pair.TagNumber;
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
                // Finds a new-source tag pair whose mapped target number equals this tag pair's
                // number and whose formatting group is nonzero; only the first such pair is used.
                var newSourceTagPair = _newSource.GetAllChildren<TagPair>(x =>
                    _tagPairIdMap.ContainsKey(x.TagNumber) &&
                    _tagPairIdMap[x.TagNumber] == tagPair.TagNumber &&
                    x.Definition.FormattingGroupId != 0).FirstOrDefault();

                if (newSourceTagPair != null)
                {
                    tagPair.Definition.FormattingGroupId = newSourceTagPair.Definition.FormattingGroupId;
                    tagPair.Definition.StartTagContent = newSourceTagPair.Definition.StartTagContent;
                }
                // A tag pair with the same number inside a non-empty locked content container of
                // the new source then overrides the group id; if several match, the last container
                // iterated wins.
                var allContainersWithContent = _newSource.GetAllChildren<LockedContentContainer>(container => container.Count > 0);

                foreach (LockedContentContainer container in allContainersWithContent)
                {
                    var tp = container.GetAllChildren<TagPair>(x => x.TagNumber == tagPair.TagNumber).FirstOrDefault();
                    if (tp != null && tp.Definition.FormattingGroupId != 0)
                    {
                        tagPair.Definition.FormattingGroupId = tp.Definition.FormattingGroupId;
                    }
                }
            }

            // Children are visited whether or not formatting changed, so nested tag pairs get the
            // same treatment.
            VisitChildren(tagPair);
        }
        /// <summary>
        /// Visits children of a container, if any children are present
        /// </summary>
        private void VisitChildren(MarkupDataContainer container)
        {
            foreach (var t in container)
            {
                t.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Text, structure tags, placeholders, feedback and paragraphs need no change, so these
        /// overrides do nothing and do not descend.
        /// </summary>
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
