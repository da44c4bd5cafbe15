/*
 * Assembles the batch delete wizard with the platform's wizard builder. It fixes the window sizes
 * and icon, adds the filter page and then the job page, and binds the result to the data passed
 * in. Each page is given a key, a title, a description, an image and a further identifier string.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard
{
	/// <summary>
	/// Builds the batch delete wizard: the page that chooses the filter of the units deleted, then the page that
	/// deletes them as a job.
	/// </summary>
	internal class BatchDeleteWizardFactory
	{
		public IWizard<BatchDeleteWizardData> CreateWizard(BatchDeleteWizardData data)
		{
			var settings = new WizardSettings { Width = 800, Height = 600, MinWidth = 650, MinHeight = 500, WizardIcon = ImageResources.BatchDelete.ToImageSource() };
			var builder = new WizardBuilder<BatchDeleteWizardData>();
			// The screen settings are applied to the builder before any page is added.
			builder.BuildWizardScreen(settings);
			// Page order follows the AddPage calls, so the filter is chosen before the job page
			// comes up.
			builder.AddPage(new WizardPageReference<BatchDeleteWizardData, DeleteScriptWizardPage>(
					"TranslationMemoryBatchDeleteWizard_DeleteScriptPage",
					StringResources.TranslationMemoryBatchDeleteWizard_DeleteScriptPage_Name,
					StringResources.TranslationMemoryBatchDeleteWizard_DeleteScriptPage_Description,
					ImageResources.BatchDelete,
					"Batch_Delete_Wizard_Batch_Delete_Filter"))
				.AddPage(new WizardPageReference<BatchDeleteWizardData, BatchDeleteJobWizardPage>(
					"TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage",
					StringResources.TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage_Name,
					StringResources.TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage_Description,
					ImageResources.BatchEdit,
					"Batch_Delete_Wizard_Applying_Batch_Delete_Script"));
			// The caller's data object goes into the wizard unchanged, together with its key,
			// title and icon.
			return builder.BuildWizard("TranslationMemoryBatchDeleteWizard", StringResources.TranslationMemoryBatchDeleteWizard_Title, data, ImageResources.BatchDelete);
		}
	}
}
