/*
 * Runs the retrofit batch task from the editor for each file of the open document, then can reopen
 * the document. The command is enabled only while the export-to-bilingual-file condition holds,
 * and after OnInit its enabled state follows that condition's change events. Execution goes save,
 * validate every file, close, run the wizard per file and optionally reopen, stopping at the first
 * step that fails.
 */
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.Conditions;
using Garletor.Verification.Api;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [LicensedFeature("AllowUpdateFromReviewedTarget")]
    class UpdateFromReviewedTargetFileAction : AbstractExternalReviewTaskAction
    {
        readonly IMessageService _messageService;
        readonly IExportToBilingualFileCondition _exportToBilingualFileCondition;
        readonly IEditorService _editorService;

        public UpdateFromReviewedTargetFileAction(
            IStudioWindow studioWindow,
            IMessageService messageService,
            IExportToBilingualFileCondition exportToBilingualFileCondition,
            IEditorService editorService,
            IBatchProcessingWizardDataBuilder wizardDataBuilder,
            Garletor.Platform.UI.Wizard.Framework.IWizardBuilder wizardBuilder)
            : base(studioWindow, messageService, wizardDataBuilder, wizardBuilder)
        {
            _messageService = messageService;
            _exportToBilingualFileCondition = exportToBilingualFileCondition;
            _editorService = editorService;
        }

        /// <summary>
        /// Subscribes before reading the value so the enabled state tracks later changes, then lets
        /// the base finish initialization.
        /// </summary>
        protected override void OnInit()
        {
            _exportToBilingualFileCondition.ValueChanged += ExportToBilingualFileCondition_ValueChanged;
            Enabled = _exportToBilingualFileCondition.Value;
            base.OnInit();
        }

        private void ExportToBilingualFileCondition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
        {
            Enabled = _exportToBilingualFileCondition.Value;
        }

        public override void Execute()
        {
            // The descriptor is read before the document is closed, because the loop and the
            // reopen step still use it afterwards.
            var doc = _exportToBilingualFileCondition.ActiveDocument;
            var descriptor = doc.Descriptor;

            var wasSaved = CheckAndPromptToSave(doc);

            if (!wasSaved)
            {
                return;
            }
            
            // One file that fails the retrofit check stops the command for all files, before
            // anything is closed.
            if (descriptor.TranslatableFiles.Any(translatableFile => !RetrofitBatchTaskUtil.IsFileValidForRetrofit(translatableFile)))
            {
                RetrofitBatchTaskUtil.PromptNoValidFiles();
                return;
            }
            
            
            // Close(true) returning false cancels the whole command, and no wizard is shown.
            if (!doc.Close(true))
            {
                return;
            }

            var reopen = false;
            foreach (var file in descriptor.TranslatableFiles)
            {
                var sharedData = ShowWizardDialog(file, "Garletor.ProjectApi.AutomaticTasks.Retrofit");
                
                // sharedData can be null if the wizard has been aborted
                if (sharedData != null)
                {
                    // The question is asked at most once per run: after a Yes, reopen
                    // short-circuits later prompts, and a file whose data requires alignment
                    // review never triggers it. Example: with three files answered No then Yes,
                    // the third file's wizard still runs but no question follows.
                    if (!reopen && !RetrofitBatchTaskUtil.RequireAlignmentReview(sharedData) &&
                        _messageService.AskYesNoQuestion(
                            string.Format(
                                StringResources.PromptReopenFileAfterBatchProcessing, descriptor.Name)) ==
                        Platform.Interfaces.UI.Buttons.Yes)
                    {
                        // The whole descriptor is reopened, not only the current file, once every
                        // file has been processed.
                        reopen = true;
                    }
                }
            }

            if (reopen)
            {
                _editorService.OpenTranslatableFile(descriptor);
            }
        }
    }
}
