using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    /// <summary>
    /// Edits the TQAs selected in the TQA window, through the edit command; enabled while the command can run.
    /// </summary>
    internal class EditTQAAction : AbstractAction
    {
        private readonly IEditTQACommand _command;

        public EditTQAAction(IEditTQACommand command)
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
