/*
 * Tracks whether parsing is inside an inserted or a deleted revision marker and counts the inline
 * content controls opened inside such markers. PushState saves both marker flags and the revision
 * properties and clears them for a nested parse, and PopState restores them. The open-marker
 * counts and the content control counter are not part of the saved state. Two small holder classes
 * carry a position within a revision marker and the marker's start and end tags.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class TrackChangesParserContext
    {
        private int _openedInlineContentControls;

        private readonly Stack<TrackChangesParserContext> _states;

        public IRevisionProperties RevisionMarkerProperties { get; set; }

        public TrackChangesParserContext()
        {
            _states = new Stack<TrackChangesParserContext>();
        }
        
        public virtual bool IsInsideDeletedRevisionMarker { get; set; }

        public virtual bool IsInsideInsertedRevisionMarker { get; set; }

        public virtual bool IsInsideRevisionMarker => IsInsideDeletedRevisionMarker || IsInsideInsertedRevisionMarker;

        public virtual int OpenInsertedRevisionMarkerCount { get; set; }

        public virtual int OpenDeletedRevisionMarkerCount { get; set; }

        /// <summary>
        /// Only controls opened while inside a revision marker are counted, so
        /// IsOutsideContentControlWithTrackChanges stays true unless such a control is still open.
        /// </summary>
        public virtual void CountOpeningInlineContentControl()
        {
            if (IsInsideRevisionMarker)
            {
                _openedInlineContentControls++;
            }
        }

        public virtual void CountClosingInlineContentControl()
        {
            // A control closed outside a marker is not subtracted. For example, a control opened
            // inside a marker (count 1) and closed after the marker ended leaves the count at 1.
            if (IsInsideRevisionMarker)
            {
                _openedInlineContentControls--;
            }
        }

        public virtual bool IsOutsideContentControlWithTrackChanges()
        {
            return _openedInlineContentControls == 0;
        }

        public virtual void PushState()
        {
            var state = new TrackChangesParserContext
            {
                IsInsideDeletedRevisionMarker = IsInsideDeletedRevisionMarker,
                IsInsideInsertedRevisionMarker = IsInsideInsertedRevisionMarker,
                RevisionMarkerProperties = RevisionMarkerProperties
            };

            _states.Push(state);
            IsInsideDeletedRevisionMarker = false;
            IsInsideInsertedRevisionMarker = false;
            RevisionMarkerProperties = null;
        }

        public virtual void PopState()
        {
            // Stack.Pop throws InvalidOperationException if no state was pushed, so PushState and
            // PopState must be paired.
            var state = _states.Pop();
            IsInsideDeletedRevisionMarker = state.IsInsideDeletedRevisionMarker;
            IsInsideInsertedRevisionMarker = state.IsInsideInsertedRevisionMarker;
            RevisionMarkerProperties = state.RevisionMarkerProperties;
        }
    }

    internal class RevisionContentDetails
    {
        public int IndexInRevisionMarker { get; set; }
        public int RevisionMarkerChildCount { get; set; }
    }

    internal class RevisionMarkerTag
    {
        public string StartTag { get; set; }
        public string EndTag { get; set; }
    }
}
