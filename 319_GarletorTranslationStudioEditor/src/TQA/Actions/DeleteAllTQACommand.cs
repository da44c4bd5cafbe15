/*
 * Removes every TQA from every open translatable document, but only after the user confirms a
 * warning. The command is enabled while the tracker reports any TQA, and any tracker status update
 * is re-raised as CanExecuteChanged so bound controls query CanExecute again. Once the deletions
 * finish, the command asks the tracker to refresh its view part.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    internal class DeleteAllTQACommand : IDeleteAllTQACommand
    {
        private readonly ITQATracker _tracker;
        private readonly IEditorService _editorService;
        private readonly IMessageService _messageService;

        public DeleteAllTQACommand(ITQATracker tracker, IEditorService editorService, IMessageService messagesService)
        {
            _tracker = tracker;
            _editorService = editorService;
            _messageService = messagesService;
            // Any tracker status update, whatever its arguments, becomes a CanExecuteChanged with
            // empty event args.
            _tracker.OnNotifyStatusUpdate += (sender, args) => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler CanExecuteChanged;


        public bool CanExecute(object parameter)
        {
            return _tracker.HasTQA;
        }

        public void Execute(object parameter)
        {
            // Any answer other than Yes returns at once, so no document changes and the tracker is
            // not refreshed.
            if (_messageService.ShowYesNoWarning(StringResources.TQAsViewPartControl_DeleteAllTQAsWarning) !=
                Platform.Interfaces.UI.Buttons.Yes)
            {
                return;
            }

            foreach (var doc in _editorService.Documents)
            {
                // Documents that are not ITranslatableDocument are skipped.
                var translatableDocument = doc as ITranslatableDocument;
                if (translatableDocument != null)
                {
                    translatableDocument.ActiveView.SaveAndRemoveRevisionMarkers();
                    var revisions = translatableDocument.TQAs;
                    // Counting down from the last index keeps the remaining indexes valid if
                    // DeleteTQA removes entries from this same list. With three TQAs, it deletes
                    // index 2, then 1, then 0.
                    for (var i = revisions.Count - 1; i >= 0; i--)
                    {
                        translatableDocument.DeleteTQA(revisions[i]);
                    }
                    translatableDocument.ActiveView.RestoreRevisionMarkers();
                }
            }

            _tracker.NotifyViewPartUpdate();
        }
    }
}
