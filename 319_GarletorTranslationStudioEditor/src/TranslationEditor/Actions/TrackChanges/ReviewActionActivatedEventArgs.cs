/*
 * Event arguments carrying whether a review action has become active; the flag stays settable
 * after construction.
 */
using System;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    public class ReviewActionActivatedEventArgs : EventArgs
    {
        public ReviewActionActivatedEventArgs(bool isActive)
        {
            IsActive = isActive;
        }

        public bool IsActive { get; set; }
    }
}
