/*
 * Offers one command that completes the active document's review or sign-off stage, with its
 * label, tooltip and icon switched to match the stage. OnInit subscribes to active-document
 * changes. Each change relabels the command and then recomputes availability. Execute calls
 * CompleteWorkflowStage on whichever document is active.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class ReviewOrSignOffCompleteAction : AbstractAction
    {
        private readonly IEditorService _editorService;

        public ReviewOrSignOffCompleteAction(IEditorService editorService)
        {
            _editorService = editorService;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Subscribes before calling UpdateAction, so later document switches keep the state
            // current. The first call covers a document that is already open.
            _editorService.ActiveDocumentChanged += _editorService_ActiveDocumentChanged;
            UpdateAction();
        }

        public override void Execute()
        {
            // Precondition: a translatable document is active, which UpdateAction requires before
            // it enables the command.
            ActiveDocument.CompleteWorkflowStage(true);
        }

        private void UpdateAction()
        {
            // Available and Enabled change together. A document in Review gives true. A document
            // in any other stage, or a non-translatable document that the cast turns into null,
            // gives false.
            Available = Enabled = (ActiveDocument != null && (ActiveDocument.Descriptor.WorkflowStage == WorkflowStage.Review || ActiveDocument.Descriptor.WorkflowStage == WorkflowStage.SignOff));
        }

        private ITranslatableDocument ActiveDocument
        {
            get { return _editorService.ActiveDocument as ITranslatableDocument; }
        }

        private void _editorService_ActiveDocumentChanged(IDocument document)
        {
            if (ActiveDocument != null)
            {
                // Other stages match no case and leave the earlier text and icon as they were.
                // UpdateAction below then hides the command.
                switch (ActiveDocument.Descriptor.WorkflowStage)
                {
                    case WorkflowStage.Review:
                        Text = StringResources.ReviewOrSignOffCompleteAction_Review_Name;
                        ToolTipText = StringResources.ReviewOrSignOffCompleteAction_Review_Description;
                        Icon = ImageResources.CompleteReview; 
                        break;
                    case WorkflowStage.SignOff:
                        Text = StringResources.ReviewOrSignOffCompleteAction_SignOff_Name;
                        ToolTipText = StringResources.ReviewOrSignOffCompleteAction_SignOff_Description;
                        Icon = ImageResources.CompleteSignOff;
                        break;
                }
            }

            UpdateAction();
        }
    }
}
