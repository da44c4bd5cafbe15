using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// A segment waiting to be spell checked. Two items for the same segment are the same item, so a segment edited
    /// again while it waits is queued once.
    /// </summary>
    internal class SpellCheckerQueueItem
    {
        public SpellCheckerQueueItem(ISegmentContainerNode segmentContainer)
        {
            SegmentContainer = segmentContainer;
        }

        /// <summary>
        /// The segment to check.
        /// </summary>
        public ISegmentContainerNode SegmentContainer { get; }

        public override bool Equals(object obj)
        {
            return obj is SpellCheckerQueueItem other && ReferenceEquals(other.SegmentContainer, SegmentContainer);
        }

        public override int GetHashCode()
        {
            return SegmentContainer == null ? 0 : SegmentContainer.GetHashCode();
        }
    }
}
