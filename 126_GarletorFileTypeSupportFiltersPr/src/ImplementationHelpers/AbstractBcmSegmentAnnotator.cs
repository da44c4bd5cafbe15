/*
 * Walks a BCM document file by file and paragraph unit by paragraph unit. It cleans each target
 * segment, then passes the source and target to the subclass AnnotateSegment hook. The skeleton
 * kept from SetCurrentFile or Annotate goes to CanAnnotateParagraphUnit; when none was stored, the
 * unit's parent file skeleton is used instead. Cleaning runs for every segment pair, even when
 * that check refuses annotation.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{
	namespace Annotation
	{
		public abstract class AbstractBcmSegmentAnnotator : IPartialBcmBasedSegmentAnnotator
		{
			private FileSkeleton _currentFileSkeleton;

			public void SetCurrentDocument(Document document)
			{
				//NOP
			}

			public void SetCurrentFile(File file)
			{
				_currentFileSkeleton = file.Skeleton;
			}

			public void AnnotateParagraphUnit(ParagraphUnit paragraphUnit)
			{
				var canAnnotate = CanAnnotateParagraphUnit(paragraphUnit, _currentFileSkeleton ?? paragraphUnit.ParentFile?.Skeleton);
				foreach (var segmentPair in paragraphUnit.SegmentPairs)
				{
					PreProcessSegment(segmentPair);
					if (canAnnotate)
						AnnotateSegmentPair(segmentPair);
				}
			}

			public void Annotate(Document document)
			{
				foreach (var file in document.Files)
				{
					_currentFileSkeleton = file.Skeleton;
					foreach (var paragraphUnit in file.ParagraphUnits)
						AnnotateParagraphUnit(paragraphUnit);
				}
			}

			protected virtual bool CanAnnotateParagraphUnit(ParagraphUnit paragraphUnit, FileSkeleton fileSkeleton)
			{
				return true;
			}

			protected virtual void AnnotateSegmentPair(SegmentPair segmentPair)
			{
				// Both calls pass the target id, so the source and target annotations share one
				// identifier; a target with no children is not annotated.
				AnnotateSegment(segmentPair.Source, segmentPair.Target.Id);
				if (segmentPair.Target.Children.Count > 0)
					AnnotateSegment(segmentPair.Target, segmentPair.Target.Id);
			}

			protected abstract void AnnotateSegment(Segment segment, string segmentId);

			private void PreProcessSegment(SegmentPair segmentPair)
			{
				RemoveDeletedRevisions(segmentPair.Target);
				RemoveFeedbackComments(segmentPair.Target);
			}

			private void RemoveDeletedRevisions(Segment segment)
			{
				// The matches are copied to a list first, so removing them does not change the
				// sub-item sequence while it is being enumerated.
				var revisions = segment.AllSubItems.OfType<RevisionContainer>().
					Where(revisionContainer => revisionContainer.RevisionType == RevisionType.Deleted).ToList();

				foreach (var revision in revisions)
				{
					revision.RemoveFromParent();
				}
			}

			private void RemoveFeedbackComments(Segment segment)
			{
				var commentContainers = segment.AllSubItems.OfType<FeedbackContainer>().ToList();
				foreach (var commentContainer in commentContainers)
				{
					// Non-regular feedback keeps its content, which is moved into the parent at
					// the container's index; regular feedback is dropped together with its
					// content.
					if (commentContainer.FeedbackType != FeedbackType.Regular)
					{
						var parent = commentContainer.Parent;
						var index = commentContainer.IndexInParent;
						commentContainer.MoveToContainer(parent, 0, index, commentContainer.Count);
					}
					commentContainer.Parent?.Remove(commentContainer);
				}
			}
		}
	}
}
