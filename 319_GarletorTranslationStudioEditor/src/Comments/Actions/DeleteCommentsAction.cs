/*
 * Wraps IDeleteCommentCommand as a command-bar action. Enabled mirrors the command's CanExecute,
 * and Execute forwards to the command with a null parameter.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Editor.Comments.Commands;

namespace Garletor.TranslationStudio.Editor.Comments.Actions
{
    internal class DeleteCommentsAction : AbstractAction
    {
        private readonly IDeleteCommentCommand _command;
        public DeleteCommentsAction(IDeleteCommentCommand command)
        {
            _command = command;
            Enabled = false;
        }
        protected override void OnInit()
        {
            base.OnInit();
            // Enabled stays false until this point, so its state is tracked only after the action
            // is initialised.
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
