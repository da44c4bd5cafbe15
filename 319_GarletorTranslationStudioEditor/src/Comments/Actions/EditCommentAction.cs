/*
 * Wraps IEditCommentCommand as a command-bar action. Enabled follows the command's CanExecute and
 * is re-read both when the command signals a change and when the markup display mode changes.
 * Execute forwards to the command with a null parameter.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Editor.Comments.Commands;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    internal class EditCommentAction : AbstractAction
    {
        private readonly IEditCommentCommand _command;
        public EditCommentAction(IEditCommentCommand command, IEventAggregator eventAggregator)
        {
            _command = command;
            // Unlike the delete actions, state is read and subscriptions are made in the
            // constructor, with no OnInit override.
            Enabled = _command.CanExecute(null);
            eventAggregator.GetEvent<MarkupDisplayModeChangedEvent>().Subscribe(o => UpdateAction());
            _command.CanExecuteChanged += (s, e) => Enabled = _command.CanExecute(null);
        }
        public override void Execute()
        {
            _command.Execute(null);
        }

        private void UpdateAction()
        {
            Enabled = _command.CanExecute(null);
        }
    }
}
