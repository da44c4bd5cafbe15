/*
 * Shared steps for editor actions that start an external review task on the active document. A
 * save check confirms the document's project still exists and, if the document has unsaved
 * changes, asks the user whether to save them. A wizard launcher looks up a workflow task template
 * by id, builds batch-processing data for one file with it, shows the wizard modally and returns
 * that data. The check returns false and the launcher returns null when they cannot go on, so the
 * caller can stop there.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal abstract class AbstractExternalReviewTaskAction : AbstractAction
	{
		private readonly IMessageService _messageService;
		private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;
		private readonly IWizardBuilder _wizardBuilder;
		/// <summary>
		/// Protected so derived actions can use the studio window directly.
		/// </summary>
		protected readonly IStudioWindow _studioWindow;
		protected AbstractExternalReviewTaskAction(IStudioWindow studioWindow, IMessageService messageService, IBatchProcessingWizardDataBuilder wizardDataBuilder,
					IWizardBuilder wizardBuilder)
		{
			_studioWindow = studioWindow;
			_messageService = messageService;
			_wizardDataBuilder = wizardDataBuilder;
			_wizardBuilder = wizardBuilder;
		}

		/// <summary>
		/// Returns false after an information message when the project is null or no longer exists,
		/// and false when the user declines to save; a document with no unsaved changes passes
		/// without any prompt.
		/// </summary>
		protected bool CheckAndPromptToSave(ITranslatableDocument activeDoc)
		{
			var project = activeDoc.Descriptor.Project;
			if (project == null || !project.Exists)
			{
				_messageService.ShowInformation(StringResources.ExportForExternalReviewAction_CannotFindProject);
				return false;
			}
			if (activeDoc.IsDirty)
			{

				var result = _messageService.AskYesNoQuestion(StringResources.ExportForExternalReviewAction_SaveChangesQuestion);

				// Any answer other than No goes on to save before returning true.
				if (result == Garletor.Platform.Interfaces.UI.Buttons.No)
				{
					return false;
				}

				// save document to make incoming package in sync
				activeDoc.Save(true);
			}

			return true;
		}

		/// <summary>
		/// Returns null without showing anything when no wizard data can be built. Otherwise it
		/// returns the shared data once the wizard closes, and the dialog result is not checked.
		/// </summary>
		protected IBatchProcessingSharedData ShowWizardDialog(ITranslatableFile translatableFile, string templateId)
		{
			var template = translatableFile.Project.ProjectsProvider.Workflow.GetTaskTemplateById(templateId);
			var batchProcessingSharedData = GetBatchProcessingWizardData(translatableFile, template);
			if (batchProcessingSharedData == null)
			{
				return null;
			}
			var factory = new BatchProcessingWizardFactory(_wizardBuilder);
			var batchProcessingWizard = factory.CreateBatchProcessingWizard(batchProcessingSharedData);
			batchProcessingWizard.ShowDialog();

			return batchProcessingSharedData;
		}

		private IBatchProcessingSharedData GetBatchProcessingWizardData(ITranslatableFile translatableFile, ITaskTemplate template)
		{
			// The file is wrapped in a one-element array, so the batch covers only this file.
			var batchProcessingWizardData = _wizardDataBuilder.TryCreateBatchProcessingWizardData(translatableFile.Project, new[] { translatableFile }, template);
			if (batchProcessingWizardData == null)
			{
				return null;
			}

			// The data is marked as using the given predefined template rather than a custom one.
			batchProcessingWizardData.TaskTemplate = template;
			batchProcessingWizardData.CustomTaskTemplate = false;
			return batchProcessingWizardData;
		}
	}
}
