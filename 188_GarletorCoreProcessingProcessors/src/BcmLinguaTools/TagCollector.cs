/*
 * Gathers the tag pairs and placeholders of a markup tree into two lists, in depth-first visit
 * order, and LocateTags returns them. It descends through segments, tag pairs, and comment,
 * revision and locked content containers. It skips paragraphs, structure tags, feedback and
 * terminology containers, so tags under those are never collected. With the flag set, only tags
 * whose definition has sub-content are kept.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmLinguaTools
{
    internal class TagCollector : BcmVisitor
    {
        private readonly bool _subsegmentReferencesOnly;
	    
        public IEnumerable<TagPair> Tags
        {
            get
            {
                return _tags;        
            }
        }

        private readonly List<TagPair> _tags = new List<TagPair>();
		private readonly List<PlaceholderTag> _placeholders = new List<PlaceholderTag>();

		public TagCollector(bool subsegmentReferencesOnly)
        {
            _subsegmentReferencesOnly = subsegmentReferencesOnly;
        }

	    public (List<TagPair> tagPairs, List<PlaceholderTag> phTags) LocateTags(MarkupDataContainer abstractMarkupData)
	    {
		    // The returned lists are the collector's own fields, also exposed through Tags.
		    // Calling this again on the same instance appends to them.
		    abstractMarkupData.AcceptVisitor(this);
		    return (_tags, _placeholders);
	    }

		private void VisitChildren(MarkupDataContainer container)
		{
			foreach (var markupData in container)
			{
				markupData.AcceptVisitor(this);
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

		public override void VisitPlaceholderTag(PlaceholderTag tag)
	    {
            if (!_subsegmentReferencesOnly || tag.Definition.SubContent.Any())
            {
 			    _placeholders.Add(tag);
            }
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
            if (!_subsegmentReferencesOnly || tagPair.Definition.SubContent.Any())
            {
		        _tags.Add(tagPair);
            }

            // Children are visited even when the pair itself is filtered out, so nested tags with
            // sub-content are still found.
            VisitChildren(tagPair);
		}

		public override void VisitStructure(StructureTag structureTag) { }
		public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer) { }
		public override void VisitParagraph(Paragraph paragraph) { }
		public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation) { }
		public override void VisitText(TextMarkup text) { }
	}
}
