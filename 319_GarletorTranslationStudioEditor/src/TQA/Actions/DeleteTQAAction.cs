using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    /// <summary>
    /// Deletes the TQAs selected in the TQA window, through the delete command; enabled while the command can run.
    /// </summary>
    internal class DeleteTQAAction : AbstractAction
    {
        private readonly IDeleteTQACommand _command;

        public DeleteTQAAction(IDeleteTQACommand command)
        {
            _command = command;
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
