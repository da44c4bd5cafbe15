using System;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Walks the segments of a document one at a time in either direction.
    /// </summary>
    public interface ISegmentIterator
    {
        /// <summary>
        /// The segment the iterator is on now.
        /// </summary>
        ISegmentContainerNode CurrentSegment { get; }

        /// <summary>
        /// Moves the iterator one segment forward.
        /// </summary>
        /// <returns>true if there is another segment; otherwise, false.</returns>
        bool Next();

        /// <summary>
        /// Moves the iterator one segment backwards.
        /// </summary>
        /// <returns>true if there is another segment; otherwise, false.</returns>
        bool Previous();

        /// <summary>
        /// Contains the callback method which determines if the current <see cref="CurrentSegment"/>
        /// should be skipped during iteration.
        /// </summary>
        Predicate<ISegmentContainerNode> ShouldIteratorSkipSegment { get; set; }
    }
}
