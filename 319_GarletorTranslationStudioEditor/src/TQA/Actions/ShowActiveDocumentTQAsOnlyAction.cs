using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    /// <summary>
    /// Lists in the TQA window only the active document's TQAs while checked, else those of every open document.
    /// </summary>
    internal class ShowActiveDocumentTQAsOnlyAction : AbstractAction
    {
        private readonly ITQATracker _tracker;

        public ShowActiveDocumentTQAsOnlyAction(ITQATracker tracker)
        {
            _tracker = tracker;
            Style = ActionStyle.Menu;
            Checked = _tracker.ShowActiveDocumentOnly;
        }

        public override void Execute()
        {
            _tracker.ShowActiveDocumentOnly = Checked;
        }
    }
}
