using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    /// <summary>
    /// Adds a TQA around the range selected in the active document's target segment: the TQA dialog asks for its
    /// category, severity and comment; enabled while the active document has a side by side editing view.
    /// </summary>
    internal class AddTQAAction : AbstractActiveDocumentEditingViewAction
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITQATracker _tracker;

        public AddTQAAction(IEditorService editorService, IEventAggregator eventAggregator, ITQATracker tracker)
            : base("ReviewAction_TQA_Add", StringResources.AddTQAAction, editorService)
        {
            _eventAggregator = eventAggregator;
            _tracker = tracker;
        }

        protected override bool IsActionEnabled()
        {
            return base.IsActionEnabled() && ActiveEditingView is SideBySideDocumentEditingView;
        }

        public override void Execute()
        {
            var range = (ActiveEditingView as SideBySideDocumentEditingView)?.ActiveTargetRange;
            if (ActiveDocument == null || range == null || range.IsEmpty)
            {
                return;
            }
            range.Normalize();
            using (var dlg = new TQADlgN(_eventAggregator, EditorService))
            {
                dlg.Setup(ActiveDocument, range);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _tracker.NotifyViewPartUpdate();
                }
            }
        }
    }
}
