/*
 * Counts the characters a container adds where it ends; CharacterCountingIterator sums this count
 * with the start visitor's count. Only a tag pair's end tag counts, adding one, while every other
 * item kind adds nothing. The methods are virtual, so a subclass can change how any kind counts.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi
{
    /// <summary>
    /// Counts the characters a container adds where it ends: one for the end tag of a tag pair.
    /// </summary>
    public class EndOfItemCharacterCounterVisitor : IMarkupDataVisitor
    {
        public int Count { get; set; }

        public virtual void VisitTagPair(ITagPair tagPair)
        {
            // Each closing tag pair adds one, so three nested pairs ending add three.
            Count++;
        }

        public virtual void VisitText(IText text)
        {
        }

        public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public virtual void VisitLockedContent(ILockedContent lockedContent)
        {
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
