using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    /// <summary>
    /// Feedback a reviewer gave on the translation is no change of the document: the content it
    /// marks is written as it is.
    /// </summary>
    internal class FeedbackCommentConsumer
    {
        private readonly MarkupDataEventsPublisherService _publisher;

        public FeedbackCommentConsumer(MarkupDataEventsPublisherService publisher)
        {
            _publisher = publisher;
        }

        public virtual void Consume(IRevisionMarker revisionMarker)
        {
            _publisher.PublishEventsFrom(revisionMarker);
        }
    }
}
