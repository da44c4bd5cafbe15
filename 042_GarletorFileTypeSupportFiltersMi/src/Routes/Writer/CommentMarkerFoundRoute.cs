using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    /// <summary>
    /// The content a comment marker of the bilingual document holds is written in its place. The
    /// comments themselves are not written into the comments part (no writer of the filter builds
    /// new entries there), so no range or reference is written for them: a reference without its
    /// comment would leave the document unreadable.
    /// </summary>
    internal class CommentMarkerFoundRoute : IRoute<CommentMarkerFound>
    {
        private readonly MarkupDataEventsPublisherService _publisher;

        public CommentMarkerFoundRoute(MarkupDataEventsPublisherService publisher)
        {
            _publisher = publisher;
        }

        public bool CanHandle(CommentMarkerFound commentMarkerFound)
        {
            return commentMarkerFound.CommentMarker != null;
        }

        public void Handle(CommentMarkerFound commentMarkerFound)
        {
            _publisher.PublishEventsFrom(commentMarkerFound.CommentMarker);
        }
    }
}
