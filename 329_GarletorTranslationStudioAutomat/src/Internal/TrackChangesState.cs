/*
 * Saves and restores the tracking settings of the target editor in a document's active
 * side-by-side view. The constructor records TQA mode, track changes and revision protection.
 * TurnOffTracking clears all three, and RevertTrackingToOriginalState puts back the recorded
 * values, so an instance must be built before tracking is switched off.
 */
using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal
{
    internal class TrackChangesState
    {
        private readonly bool _tqaMode;
        private readonly bool _trackChanges;
        private readonly bool _protectionStatus;
        private readonly SideBySideDocumentEditingView _editingView;

        /// <summary>
        /// A null document or an active view of any other type throws InvalidOperationException, so
        /// every constructed instance holds a non-null view.
        /// </summary>
        internal TrackChangesState(ITranslatableDocument translatableDocument)
        {
            _editingView = translatableDocument?.ActiveView as SideBySideDocumentEditingView;
            
            if (_editingView != null)
            {
                _tqaMode = _editingView.SideBySideEditor.Target.TQAMode;
                _trackChanges = _editingView.SideBySideEditor.Target.TrackChanges;
                _protectionStatus = _editingView.SideBySideEditor.Target.IsRevisionProtectionEnforced();
            }
            else
            {
                throw new InvalidOperationException(PluginResources.UknownFocusedTranslatableDocument);
            }
        }

        internal void TurnOffTracking()
        {
            _editingView.SideBySideEditor.Target.TQAMode = false;
            _editingView.SideBySideEditor.Target.TrackChanges = false;
            _editingView.SideBySideEditor.Target.SetRevisionProtectionEnforced(false);
        }

        /// <summary>
        /// Restores the values captured at construction, not those present when TurnOffTracking
        /// ran, then redraws the target control, which TurnOffTracking does not do.
        /// </summary>
        internal void RevertTrackingToOriginalState()
        {
            _editingView.SideBySideEditor.Target.TQAMode = _tqaMode;
            _editingView.SideBySideEditor.Target.TrackChanges = _trackChanges;
            _editingView.SideBySideEditor.Target.SetRevisionProtectionEnforced(_protectionStatus);
            ((IEditControl)_editingView.SideBySideEditor.Target).Redraw();
        }
    }
}
