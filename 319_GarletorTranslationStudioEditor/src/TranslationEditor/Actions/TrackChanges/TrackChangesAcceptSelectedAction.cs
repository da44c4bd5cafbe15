using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    /// <summary>
    /// Accepts the tracked changes the target's selection touches, and stays where it is (accept and move to next
    /// goes on to the next change).
    /// </summary>
    public class TrackChangesAcceptSelectedAction : AbstractTrackChangesCommandAction
    {
        public TrackChangesAcceptSelectedAction(IEditorService editorService, IEventAggregator eventAggregator)
            : base("ReviewAction_TrackChanges_AcceptSelected", StringResources.TrackChangesAcceptSelectedChanges, editorService, eventAggregator)
        {
            Style = ActionStyle.IconAndText;
        }

        public override void Execute()
        {
            if (SideBySideDocumentEditingView != null)
            {
                AcceptSelectedTrackChange();
            }
        }
    }
}
