/*
 * Wraps IDeleteAllCommentsCommand as a command-bar action. Enabled follows the command's
 * CanExecute, and Execute forwards to the command with a null parameter.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Editor.Comments.Commands;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    internal class DeleteAllCommentsAction : AbstractAction
    {
        private readonly IDeleteAllCommentsCommand _command;
        public DeleteAllCommentsAction(IDeleteAllCommentsCommand command)
        {
            _command = command;
            // Stays disabled until OnInit subscribes and reads CanExecute, so the action can't be
            // used before it is wired up.
            Enabled = false;
        }
        protected override void OnInit()
        {
            base.OnInit();
            _command.CanExecuteChanged += OnCanExecuteChanged;
            Enabled = _command.CanExecute(null);
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            Enabled = _command.CanExecute(null);
        }

        public override void Execute()
        {
            _command.Execute(null);
        }
    }
}
