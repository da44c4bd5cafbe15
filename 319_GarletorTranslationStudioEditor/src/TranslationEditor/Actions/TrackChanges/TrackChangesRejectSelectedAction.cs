using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    /// <summary>
    /// Rejects the tracked changes the target's selection touches, and stays where it is (reject and move to next
    /// goes on to the next change).
    /// </summary>
    public class TrackChangesRejectSelectedAction : AbstractTrackChangesCommandAction
    {
        public TrackChangesRejectSelectedAction(IEditorService editorService, IEventAggregator eventAggregator)
            : base("ReviewAction_TrackChanges_RejectSelected", StringResources.TrackChangesRejectSelectedChanges, editorService, eventAggregator)
        {
            Style = ActionStyle.IconAndText;
        }

        public override void Execute()
        {
            if (SideBySideDocumentEditingView != null)
            {
                RejectSelectedTrackChange();
            }
        }
    }
}
