/*
 * Walks the segment container nodes of a document forward or backward from a start segment, and
 * can wrap from one end to the other. The first call to Next or Previous returns the start segment
 * itself, and later calls step through FilterFrameworkUtilities. Next and Previous share the
 * current position and the completed flag. The walk completes on reaching the start segment again
 * or on running off an end without wrapping, and from then on both directions return false and
 * CurrentSegment throws.
 */
using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    public class SegmentIterator : ISegmentIterator
    {
        private readonly ISegmentContainerNode _startSegment;
        private ISegmentContainerNode _currentSegment;
        private readonly bool _continuePastEnd;
        /// <summary>
        /// Set once and never cleared, so completion ends the walk in both directions.
        /// </summary>
        private bool _completedIteration;

        public SegmentIterator(ISegmentContainerNode start, bool continuePastEnd)
        {
            _completedIteration = false;
            _currentSegment = null;
            _startSegment = start ?? throw new ArgumentNullException("start");
            _continuePastEnd = continuePastEnd;
        }

        public ISegmentContainerNode CurrentSegment
        {
            get
            {
                // Throws before the first Next or Previous call, and after the walk has completed.
                if (_currentSegment == null || _completedIteration)
                    throw new InvalidOperationException(StringResources.IteratorPosition);

                return _currentSegment;
            }
        }

        public Predicate<ISegmentContainerNode> ShouldIteratorSkipSegment { get; set; }

        /// <summary>
        /// Keeps advancing while the predicate returns true, so only segments for which it returns
        /// false are returned. Previous does not consult the predicate.
        /// </summary>
        public bool Next()
        {
            var next = Next_Internal();

            if (ShouldIteratorSkipSegment != null)
            {
                // Even a predicate that skips every segment ends the loop, because Next_Internal
                // returns false at the document end or on coming back to the start segment.
                while (next && ShouldIteratorSkipSegment(_currentSegment))
                    next = Next_Internal();
            }

            return next;
        }

        private bool Next_Internal()
        {
            if (_completedIteration)
                return false;

            if (_currentSegment == null)
            {
                // The first step yields the start segment without moving, so the walk includes it
                // exactly once.
                _currentSegment = _startSegment;
                return true;
            }

            var next = FilterFrameworkUtilities.FindNextSegmentContainerNode(_currentSegment);
            if (next == null)
            {
                if (!_continuePastEnd)
                {
                    SetCompletedIteration();
                    return false;
                }

                // Wraps to the first segment under the start segment's root, e.g. starting at the
                // third of five segments gives 3, 4, 5, 1, 2, then false.
                var root = FilterFrameworkUtilities.FindRootContainerNode(_startSegment);
                next = FilterFrameworkUtilities.FindFirstSegmentContainerNode(root);
            }

            // Coming back to the start segment closes the circle, and null covers a root that
            // holds no segments.
            if (next == null || next == _startSegment)
            {
                SetCompletedIteration();
                return false;
            }

            _currentSegment = next;
            return true;
        }

        /// <summary>
        /// Mirrors Next_Internal backwards and wraps to the last segment, but ignores
        /// ShouldIteratorSkipSegment.
        /// </summary>
        public bool Previous()
        {
            if (_completedIteration)
                return false;

            if (_currentSegment == null)
            {
                _currentSegment = _startSegment;
                return true;
            }

            var prev = FilterFrameworkUtilities.FindPreviousSegmentContainerNode(_currentSegment);
            if (prev == null)
            {
                if (!_continuePastEnd)
                {
                    SetCompletedIteration();
                    return false;
                }

                var root = FilterFrameworkUtilities.FindRootContainerNode(_startSegment);
                prev = FilterFrameworkUtilities.FindLastSegmentContainerNode(root);
            }

            if (prev == null)
            {
                SetCompletedIteration();
                return false;
            }

            if (prev == _startSegment)
            {
                SetCompletedIteration();
                return false;
            }

            _currentSegment = prev;
            return true;
        }

        protected void SetCompletedIteration()
        {
            _completedIteration = true;
        }
    }
}
