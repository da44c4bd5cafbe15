/*
 * Passes a comment found while writing to the shared markup events publisher, which emits events
 * built from that comment. If the base class's CanConsume check fails, the comment is dropped and
 * nothing is published.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers
{
	internal class MXliffCommentFoundConsumer : CommentFoundConsumer
	{
		public MXliffCommentFoundConsumer(WriterProcessingContext context, MarkupDataEventsPublisher publisher) 
			: base(context, publisher)
		{		
		}

		public override void Consume(CommentFound message)
		{
			// CanConsume is the parameterless check inherited from CommentFoundConsumer and is
			// decided by the base class.
			if (!CanConsume())
			{
				return;
			}

			Publisher.PublishEventsFrom(message.Comment);
		}
	}
}
