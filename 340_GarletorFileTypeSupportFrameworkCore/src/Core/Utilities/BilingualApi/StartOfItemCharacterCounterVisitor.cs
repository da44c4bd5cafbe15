/*
 * Counts the characters an item adds where it starts; CharacterCountingIterator adds the end
 * visitor's count to this. Text counts its length, tags count one each, and locked content counts
 * the text inside it. Segments and markers add nothing here.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi
{
    /// <summary>
    /// Counts the characters an item adds where it starts: the length of text, one for a tag or a start tag,
    /// the text of locked content.
    /// </summary>
    public class StartOfItemCharacterCounterVisitor : IMarkupDataVisitor
    {
        public int Count { get; set; }

        public virtual void VisitText(IText text)
        {
            // Text with no properties or no text counts zero; "Hello" adds 5, counted in UTF-16
            // code units.
            Count += text.Properties?.Text?.Length ?? 0;
        }

        public virtual void VisitTagPair(ITagPair tagPair)
        {
            // Only the start tag counts here; the end visitor adds one more for the end tag, so a
            // whole pair counts two.
            Count++;
        }

        public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            Count++;
        }

        public virtual void VisitLockedContent(ILockedContent lockedContent)
        {
            if (lockedContent.Content == null)
            {
                return;
            }
            // All sub-items of the locked content are scanned, and only their text lengths are
            // summed. Tags inside locked content therefore add nothing, unlike tags outside it.
            foreach (var item in lockedContent.Content.AllSubItems)
            {
                if (item is IText text)
                {
                    Count += text.Properties?.Text?.Length ?? 0;
                }
            }
        }

        public virtual void VisitSegment(ISegment segment)
        {
        }

        public virtual void VisitLocationMarker(ILocationMarker location)
        {
        }

        public virtual void VisitCommentMarker(ICommentMarker commentMarker)
        {
        }

        public virtual void VisitOtherMarker(IOtherMarker marker)
        {
        }

        public virtual void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
        }
    }
}
