using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    /// <summary>
    /// Deletes every TQA of the open documents, through the delete all command; enabled while a document holds a TQA.
    /// </summary>
    internal class DeleteAllTQAsAction : AbstractAction
    {
        private readonly IDeleteAllTQACommand _command;

        public DeleteAllTQAsAction(IDeleteAllTQACommand command)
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
