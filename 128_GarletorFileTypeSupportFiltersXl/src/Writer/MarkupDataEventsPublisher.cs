using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Writer
{
	/// <summary>
	/// Publishes a message for each piece and item of bilingual content, so the writer consumers
	/// build the unit from it. Segments, locked content and other markers are walked into; location
	/// markers write nothing.
	/// </summary>
	internal class MarkupDataEventsPublisher : IMarkupDataEventsPublisher
	{
		private readonly IMessageBus _messageBus;

		public MarkupDataEventsPublisher(IMessageBus messageBus)
		{
			_messageBus = messageBus;
		}

		public void VisitSegmentContentPair(SegmentContentPair segmentContentPair)
		{
			_messageBus.Publish(new ContentPairMessage<SegmentContentPair>(segmentContentPair));
		}

		public void VisitOutOfSegmentContentPair(OutOfSegmentContentPair outOfSegmentContentPair)
		{
			_messageBus.Publish(new ContentPairMessage<OutOfSegmentContentPair>(outOfSegmentContentPair));
		}

		public void VisitComment(IComment comment)
		{
			_messageBus.Publish(new CommentMessage(comment));
		}

		public void VisitChildren(IEnumerable<IAbstractMarkupData> container)
		{
			if (container == null)
			{
				return;
			}

			foreach (var markupData in container)
			{
				markupData.AcceptVisitor(this);
			}
		}

		public void VisitTagPair(ITagPair tagPair)
		{
			_messageBus.Publish(new AbstractMarkupDataMessage<ITagPair>(tagPair));
		}

		public void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			_messageBus.Publish(new AbstractMarkupDataMessage<IPlaceholderTag>(tag));
		}

		public void VisitText(IText text)
		{
			_messageBus.Publish(new AbstractMarkupDataMessage<IText>(text));
		}

		public void VisitSegment(ISegment segment)
		{
			VisitChildren(segment);
		}

		public void VisitLocationMarker(ILocationMarker location)
		{
		}

		public void VisitCommentMarker(ICommentMarker commentMarker)
		{
			_messageBus.Publish(new AbstractMarkupDataMessage<ICommentMarker>(commentMarker));
		}

		public void VisitOtherMarker(IOtherMarker marker)
		{
			VisitChildren(marker);
		}

		public void VisitLockedContent(ILockedContent lockedContent)
		{
			VisitChildren(lockedContent.Content);
		}

		public void VisitRevisionMarker(IRevisionMarker revisionMarker)
		{
			_messageBus.Publish(new AbstractMarkupDataMessage<IRevisionMarker>(revisionMarker));
		}
	}
}
