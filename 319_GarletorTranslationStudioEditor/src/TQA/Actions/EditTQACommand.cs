/*
 * Opens the TQA dialog for the tracker's selected revisions and refreshes the tracker's view part
 * only when the dialog is accepted. The enabled state follows the selection count, and the
 * tracker's SelectionChanged event is re-raised as CanExecuteChanged. The first selected revision
 * decides which document and active view the dialog works on.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    internal class EditTQACommand : IEditTQACommand
    {
        private readonly ITQATracker _tracker;
        private readonly IEventAggregator _eventAggregator;
        private readonly IEditorService _editorService;

        public EditTQACommand(ITQATracker tracker, IEventAggregator eventAggregator, IEditorService editorService)
        {
            _tracker = tracker;
            _eventAggregator = eventAggregator;
            _editorService = editorService;
            _tracker.SelectionChanged += (sender, args) => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _tracker.SelectedRevisions.Count() > 0;
        }

        public void Execute(object parameter)
        {
            // The using block disposes the dialog on every exit, including the early returns
            // below.
            using (var dlg = new TQADlgN(_eventAggregator, _editorService))
            {
                var revision = _tracker.SelectedRevisions.FirstOrDefault();
                if (revision == null)
                {
                    return;
                }

                var doc = revision.Document;
                var view = doc.ActiveView;
                var selection = _tracker.SelectedRevisions;

                // The last argument is true only when more than one revision is selected. A single
                // selected revision passes false.
                dlg.Setup(doc, view, revision, selection, selection.Count() > 1);

                // Cancelling or closing the dialog with any result other than OK skips the tracker
                // refresh.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                _tracker.NotifyViewPartUpdate();
            }
        }
    }
}
