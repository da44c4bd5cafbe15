/*
 * Imports an external review back into the active document's files and then offers to reopen the
 * document. The action is enabled while the export-to-bilingual-file condition holds, and that
 * condition also supplies the document Execute works on. Execute saves or stops, closes the
 * document, runs the ImportFromReview batch task through the wizard once per translatable file,
 * and then asks whether to reopen. The metadata class places the action as a large button on the
 * EditorView ribbon.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.Conditions;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class UpdateFromExternalReviewActionInfo : IActionMetaData
    {
        public string Id => "EditorView.UpdateFromExternalReviewAction";
        public string Text => StringResources.UpdateFromExternalReviewAction_Name;
        public string TooltipText => StringResources.UpdateFromExternalReviewAction_Description;
        public System.Drawing.Icon Icon => ImageResources.UpdateFromExternalReview;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(UpdateFromExternalReviewAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }

    internal class UpdateFromExternalReviewAction : AbstractExternalReviewTaskAction
    {
        private readonly Conditions.IExportToBilingualFileCondition _exportToBilingualFileCondition;
        private readonly IMessageService _messageService;
        private readonly IEditorService _editorService;

        public UpdateFromExternalReviewAction(IStudioWindow studioWindow, IMessageService messageService,
            IBatchProcessingWizardDataBuilder wizardDataBuilder, IWizardBuilder wizardBuilder,
            Conditions.IExportToBilingualFileCondition exportToBilingualFileCondition, IEditorService editorService)
            : base(studioWindow, messageService, wizardDataBuilder, wizardBuilder)
        {
            _messageService = messageService;
            _exportToBilingualFileCondition = exportToBilingualFileCondition;
            _editorService = editorService;
        }

        /// <summary>
        /// The handler is attached before Enabled is read, and the base OnInit runs last.
        /// </summary>
        protected override void OnInit()
        {
            _exportToBilingualFileCondition.ValueChanged += ExportToBilingualFileCondition_ValueChanged;
            Enabled = _exportToBilingualFileCondition.Value;
            base.OnInit();
        }

        private void ExportToBilingualFileCondition_ValueChanged(ICondition condition)
        {
            Enabled = _exportToBilingualFileCondition.Value;
        }

        public override void Execute()
        {
            ITranslatableDocument activeDocument = _exportToBilingualFileCondition.ActiveDocument;
            // The descriptor is taken before the document is closed, and it is used afterwards for
            // the file list, the prompt text and reopening.
            ITranslatableDocumentDescriptor descriptor = activeDocument.Descriptor;

            // A false result from the save check ends Execute with the document still open.
            bool success = CheckAndPromptToSave(activeDocument);
            if (!success)
            {
                return;
            }
            // If closing fails, nothing is imported and no reopen prompt appears.
            success = activeDocument.Close(true);
            if (!success)
            {
                return;
            }

            // One wizard is shown for each translatable file, each for the same import task id. A
            // descriptor with no files shows no wizard but still leads to the reopen question.
            foreach (var translatableFile in descriptor.TranslatableFiles)
            {
                ShowWizardDialog(translatableFile, "Garletor.ProjectApi.AutomaticTasks.ImportFromReview");
            }

            // The prompt is built by inserting the descriptor's name into a resource format
            // string, and only a Yes answer reopens the file.
            if (Buttons.Yes == _messageService.AskYesNoQuestion(string.Format(StringResources.PromptReopenFileAfterBatchProcessing, descriptor.Name)))
            {
                _editorService.OpenTranslatableFile(descriptor);
            }
        }
    }
}
