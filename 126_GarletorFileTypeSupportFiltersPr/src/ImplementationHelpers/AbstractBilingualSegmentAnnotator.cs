/*
 * Annotates bilingual paragraph units and then calls the base processing. First, every segment in
 * the source and target loses its deleted revisions and feedback markers. Then, if
 * CanAnnotateParagraphUnit allows it, each non-empty segment is passed to AnnotateSegment with the
 * paragraph unit id rather than a segment id.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{
	namespace Annotation
	{
		public abstract class AbstractBilingualSegmentAnnotator : AbstractBilingualContentProcessor
		{
			public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
			{
				// remove deleted revisions before annotate
				foreach (var segment in paragraphUnit.Source.AllSubItems.Concat(paragraphUnit.Target.AllSubItems).OfType<ISegment>())
				{
					RemoveDeletedRevisions(segment);
					RemoveFeedbackComments(segment);
				}

				// annotate
				if (CanAnnotateParagraphUnit(paragraphUnit))
				{
					foreach (var abstractMarkupData in paragraphUnit.Source.AllSubItems.Concat(paragraphUnit.Target.AllSubItems))
					{
						var segment = abstractMarkupData as ISegment;
						if (segment != null && segment.Count > 0)
						{
							// Every segment of the unit gets the same paragraph unit id, unlike
							// the BCM annotator, which uses the segment pair's target id.
							var paragraphUnitId = paragraphUnit.Properties.ParagraphUnitId.Id;
							AnnotateSegment(segment, paragraphUnitId);
						}
					}
				}

				base.ProcessParagraphUnit(paragraphUnit);
			}

			protected abstract void AnnotateSegment(ISegment segment, string paragraphUnitId);

			protected virtual bool CanAnnotateParagraphUnit(IParagraphUnit paragraphUnit)
			{
				return true;
			}

			protected void RemoveDeletedRevisions(ISegment segment)
			{
				var revisions = segment.AllSubItems.OfType<IRevisionMarker>().
					Where(marker => marker.Properties.RevisionType == RevisionType.Delete).ToList();

				foreach (var revision in revisions)
				{
					revision.RemoveFromParent();
				}
			}

			protected void RemoveFeedbackComments(ISegment segment)
			{
				var commentMarkers = segment.AllSubItems.OfType<FeedbackMarker>().ToList();
				foreach (var commentMarker in commentMarkers)
				{
					// Markers not flagged FeedbackDeleted keep their content, which is moved into
					// the parent at the marker's index; deleted feedback is dropped together with
					// its content.
					if (commentMarker.Properties.RevisionType != RevisionType.FeedbackDeleted)
					{
						var parent = commentMarker.Parent;
						var index = commentMarker.IndexInParent;
						commentMarker.MoveAllItemsTo(parent, index);
					}
					commentMarker.RemoveFromParent();
				}
			}
		}
	}
}
