using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.Util;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    /// <summary>
    /// The quality assessment (TQA) mode of the active document's target, the other mode of the TQA menu beside the
    /// track changes toggle: while checked the target shows and takes TQAs instead of tracking changes. A document
    /// that holds tracked changes can't take TQAs: the user is warned and the mode stays off.
    /// </summary>
    internal class TQAAction : AbstractActiveDocumentEditingViewAction, IOriginAwareAction
    {
        private readonly IMessageService _messageService;
        private readonly ITranslatableDocumentEditor _editor;

        public TQAAction(IEditorService editorService, IMessageService messageService, ITranslatableDocumentEditor editor)
            : base("TQAAction_Sub", StringResources.TrackChangesToolBar_TQAAction, editorService)
        {
            Style = Platform.Interfaces.CommandBars.ActionStyle.ImageAndText;
            _messageService = messageService;
            _editor = editor;
        }

        protected override void OnInit()
        {
            base.OnInit();
            UpdateAction();
        }

        protected override bool IsActionEnabled()
        {
            return base.IsActionEnabled() && ActiveEditingView is SideBySideDocumentEditingView;
        }

        public override void Execute()
        {
            Execute(ActionOrigin.Unknown);
        }

        public void Execute(ActionOrigin origin)
        {
            if (!(ActiveEditingView is SideBySideDocumentEditingView view))
            {
                return;
            }
            var target = view.SideBySideEditor.Target;
            if (Checked && RevisionMarkerFinderVisitor.DoesDocumentContainTrackChanges(ActiveDocument))
            {
                if (origin != ActionOrigin.Contextual)
                {
                    _messageService.ShowWarning(StringResources.TranslatableDocument_RevisionsConflict_TC, StringResources.TranslatableDocument_RevisionsConflict_Warning_Title);
                }
                Checked = false;
            }
            if (Checked)
            {
                target.TrackChanges = false;
            }
            target.TQAMode = Checked;
            if (_editor.TQAMenu?.ParentCommandBar is ICommandBarDynamicActionMenu menu && menu.CurrentAction?.Id == Id)
            {
                menu.Checked = Checked;
            }
        }
    }
}
