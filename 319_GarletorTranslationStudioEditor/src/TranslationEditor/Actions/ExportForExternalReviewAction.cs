/*
 * Ties the action's enabled state to the export-to-bilingual condition through its ValueChanged
 * event and exports the condition's active document. Execute stops when CheckAndPromptToSave
 * returns false. Otherwise it opens the base class's wizard once for each translatable file of the
 * document, passing the export for review task id.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Exports the active document's files for external review: the export for review task's batch processing wizard
    /// runs on each of its translatable files, once its changes are saved.
    /// </summary>
    internal class ExportForExternalReviewAction : AbstractExternalReviewTaskAction
    {
        private readonly Conditions.IExportToBilingualFileCondition _exportToBilingualFileCondition;

        public ExportForExternalReviewAction(IStudioWindow studioWindow, IMessageService messageService,
            IBatchProcessingWizardDataBuilder wizardDataBuilder, IWizardBuilder wizardBuilder,
            Conditions.IExportToBilingualFileCondition exportToBilingualFileCondition)
            : base(studioWindow, messageService, wizardDataBuilder, wizardBuilder)
        {
            _exportToBilingualFileCondition = exportToBilingualFileCondition;
        }

        protected override void OnInit()
        {
            _exportToBilingualFileCondition.ValueChanged += ExportToBilingualFileCondition_ValueChanged;
            // Copies the current value, because the handler runs only on later changes.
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
            if (!CheckAndPromptToSave(activeDocument))
            {
                return;
            }

            // A document with several translatable files gets a separate wizard for each of them,
            // one after another.
            foreach (var translatableFile in activeDocument.Descriptor.TranslatableFiles)
            {
                // The task id string selects which automatic task the wizard is built for.
                ShowWizardDialog(translatableFile, "Garletor.ProjectApi.AutomaticTasks.ExportForReview");
            }
        }
    }
}
