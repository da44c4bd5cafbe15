/*
 * Deletes the TQAs currently selected in the tracker, each one from the document it belongs to,
 * and then asks the tracker to refresh its view part. The command is enabled only while the
 * selection is not empty. The tracker's SelectionChanged event is re-raised as CanExecuteChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    /// <summary>
    /// Command to delete one or more TQAs
    /// </summary>
    internal class DeleteTQACommand : IDeleteTQACommand
    {
        private readonly ITQATracker _tracker;

        public DeleteTQACommand(ITQATracker tracker)
        {
            _tracker = tracker;
            _tracker.SelectionChanged += (sender, args) => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _tracker.SelectedRevisions.Count() > 0;
        }

        public void Execute(object parameter)
        {
            // The selection is copied into a list first, so the loop does not walk the tracker's
            // live sequence while deletions may change it.
            var selection = new List<IDocumentRevision>(_tracker.SelectedRevisions);
            foreach (var revision in selection)
            {
                var doc = revision.Document;
                var view = doc.ActiveView;
                view.SaveAndRemoveRevisionMarkers();
                doc.DeleteTQA(revision);
                view.RestoreRevisionMarkers();
            }

            _tracker.NotifyViewPartUpdate();
        }
    }
}
