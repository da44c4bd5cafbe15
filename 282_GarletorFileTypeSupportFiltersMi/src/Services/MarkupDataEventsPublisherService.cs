/*
 * Turns bilingual markup elements into messages on the dispatcher, using the visitor pattern: each
 * element's AcceptVisitor calls back into the matching Visit method. Tag pairs, placeholders,
 * text, segments, comment markers and revision markers each publish one matching "Found" message.
 * Location markers and other markers are only checked for null and publish nothing. Locked content
 * publishes no message of its own, but its children are visited in order. Every Visit method
 * throws ArgumentNullException on a null argument. Paragraph units do not go through the visitor
 * and are published directly by PublishParagraphUnit.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class MarkupDataEventsPublisherService : IMarkupDataExtendedVisitor
    {
        private readonly IDispatcher _dispatcher;

        /// <summary>
        /// Lets derived classes publish their own messages through the same dispatcher.
        /// </summary>
        protected IDispatcher Dispatcher => _dispatcher;

        public MarkupDataEventsPublisherService(IDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        /// <summary>
        /// Hands control to the element, which picks the Visit overload for its own type.
        /// </summary>
        public virtual void PublishEvent(IAbstractMarkupData element)
        {
            element.AcceptVisitor(this);
        }

        /// <summary>
        /// Visits elements in the container's order, so messages are published in the same order.
        /// </summary>
        public virtual void PublishEventsFrom(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var element in container)
            {
                element.AcceptVisitor(this);
            }
        }

        public virtual void VisitTagPair(ITagPair tag)
        {
            if (tag == null)
            {
                throw new ArgumentNullException("tag");
            }

            _dispatcher.Publish(new TagPairFound(tag));
        }

        public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            if (tag == null)
            {
                throw new ArgumentNullException("tag");
            }

            _dispatcher.Publish(new PlaceholderFound(tag));
        }

        public virtual void VisitText(IText text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            _dispatcher.Publish(new TextFound(text));
        }

        public virtual void VisitSegment(ISegment segment)
        {
            if (segment == null)
            {
                throw new ArgumentNullException("segment");
            }

            _dispatcher.Publish(new SegmentFound(segment));
        }

        /// <summary>
        /// Only validates the argument; no message is published for location markers.
        /// </summary>
        public virtual void VisitLocationMarker(ILocationMarker location)
        {
            if (location == null)
            {
                throw new ArgumentNullException("location");
            }
        }

        public virtual void VisitCommentMarker(ICommentMarker commentMarker)
        {
            if (commentMarker == null)
            {
                throw new ArgumentNullException("commentMarker");
            }
            
            _dispatcher.Publish(new CommentMarkerFound(commentMarker));
        }

        /// <summary>
        /// Only validates the argument; other markers produce no message.
        /// </summary>
        public virtual void VisitOtherMarker(IOtherMarker marker)
        {
            if (marker == null)
            {
                throw new ArgumentNullException("marker");
            }
        }

        /// <summary>
        /// Recurses into the locked content's children, so nested text, tags and markers are
        /// published while the container itself is not.
        /// </summary>
        public virtual void VisitLockedContent(ILockedContent lockedContent)
        {
            if (lockedContent == null)
            {
                throw new ArgumentNullException("lockedContent");
            }

            PublishEventsFrom(lockedContent.Content);
        }

        public virtual void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            if (revisionMarker == null)
            {
                throw new ArgumentNullException("revisionMarker");
            }

            _dispatcher.Publish(new RevisionMarkerFound(revisionMarker));
        }

        /// <summary>
        /// Separate from the visitor methods; callers publish a paragraph unit with this directly.
        /// </summary>
        public virtual void PublishParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit == null)
            {
                throw new ArgumentNullException("paragraphUnit");
            }

            _dispatcher.Publish(new ParagraphUnitFound(paragraphUnit));
        }  
    }
}
