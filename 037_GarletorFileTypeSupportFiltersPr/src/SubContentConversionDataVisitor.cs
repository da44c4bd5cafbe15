/*
 * Base visitor that rewrites the text of each visited text item with a derived class's Convert,
 * such as the escaping in SubContentBackwardConversionDataVisitor. Container items visit their
 * children, and locked content its Content, so nested text is reached at any depth. Placeholders
 * and location markers hold no text and are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Goes through markup and converts the text of each text item; tags and markers are left as they are.
    /// </summary>
    public abstract class SubContentConversionDataVisitor : IMarkupDataVisitor
    {
        public void VisitContainerItems(IEnumerable<IAbstractMarkupData> items)
        {
            if (items == null)
            {
                return;
            }
            // Iterates over a copy of the items, so a visit that changes the container does not
            // disturb the loop.
            foreach (var item in items.ToList())
            {
                item.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// The converted text.
        /// </summary>
        protected abstract string Convert(string text);

        public void VisitText(IText text)
        {
            // Text items with no properties or no text are left alone rather than passed to
            // Convert.
            if (text.Properties?.Text != null)
            {
                text.Properties.Text = Convert(text.Properties.Text);
            }
        }

        public void VisitTagPair(ITagPair tagPair) => VisitContainerItems(tagPair);

        public void VisitSegment(ISegment segment) => VisitContainerItems(segment);

        public void VisitLockedContent(ILockedContent lockedContent) => VisitContainerItems(lockedContent.Content);

        public void VisitCommentMarker(ICommentMarker commentMarker) => VisitContainerItems(commentMarker);

        public void VisitOtherMarker(IOtherMarker marker) => VisitContainerItems(marker);

        public void VisitRevisionMarker(IRevisionMarker revisionMarker) => VisitContainerItems(revisionMarker);

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }
    }
}
