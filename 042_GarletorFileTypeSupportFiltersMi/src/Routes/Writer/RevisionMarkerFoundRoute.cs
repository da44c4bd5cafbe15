/*
 * Sends a found revision marker to one of two consumers. Feedback comments go to the
 * feedback-comment consumer, and every other revision type goes to the general revision-marker
 * consumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RevisionMarkerFoundRoute : IRoute<RevisionMarkerFound>
    {
        private readonly RevisionMarkerConsumer _revisionMarkerConsumer;
        private readonly FeedbackCommentConsumer _feedbackCommentConsumer;

        public RevisionMarkerFoundRoute(RevisionMarkerConsumer revisionMarkerConsumer, FeedbackCommentConsumer feedbackCommentConsumer)
        {
            _revisionMarkerConsumer = revisionMarkerConsumer;
            _feedbackCommentConsumer = feedbackCommentConsumer;
        }

        /// <summary>
        /// Rejects messages whose marker is null or has a Count of zero. This lets Handle
        /// dereference the marker and its properties without a null check of its own.
        /// </summary>
        public bool CanHandle(RevisionMarkerFound revisionMarkerFound)
        {
            IRevisionMarker revisionMarker = revisionMarkerFound.RevisionMarker;
            return revisionMarker != null && revisionMarker.Count != 0;
        }

        public void Handle(RevisionMarkerFound revisionMarkerFound)
        {
            IRevisionMarker revisionMarker = revisionMarkerFound.RevisionMarker;

            // The feedback check comes first and returns; without the return, a feedback comment
            // would also reach the general consumer.
            if (revisionMarker.Properties.RevisionType == RevisionType.FeedbackComment)
            {
                _feedbackCommentConsumer.Consume(revisionMarker);
                return;
            }

            _revisionMarkerConsumer.Consume(revisionMarker);
        }
    }
}
