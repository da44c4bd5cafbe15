using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// A comment marker is written as its content; a comment on the target is kept and becomes a
    /// note of the trans-unit.
    /// </summary>
    internal class CommentFoundConsumer : IConsume<CommentFound>
    {
        protected readonly WriterProcessingContext Context;
        protected readonly MarkupDataEventsPublisher Publisher;

        public CommentFoundConsumer(WriterProcessingContext context, MarkupDataEventsPublisher publisher)
        {
            Context = context;
            Publisher = publisher;
        }

        public virtual void Consume(CommentFound message)
        {
            if (!CanConsume())
            {
                return;
            }

            if (Context.IsProcessingTarget)
            {
                Context.TargetComments.Add(message.Comment);
            }

            Publisher.PublishEventsFrom(message.Comment);
        }

        /// <summary>
        /// Comments are only met inside a paragraph unit being written.
        /// </summary>
        protected bool CanConsume()
        {
            return Context.CurrentParagraphUnit != null;
        }
    }
}
