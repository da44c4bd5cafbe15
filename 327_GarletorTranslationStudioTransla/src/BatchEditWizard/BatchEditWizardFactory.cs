/*
 * Assembles the batch edit wizard with the platform's wizard builder. It fixes the window sizes
 * and icon, adds the script page and then the job page, and binds the result to the data passed
 * in.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard
{
	/// <summary>
	/// Builds the batch edit wizard: the edit script page, then the page that applies the script as a job.
	/// </summary>
	internal class BatchEditWizardFactory
	{
		public IWizard<BatchEditWizardData> CreateWizard(BatchEditWizardData data)
		{
			var settings = new WizardSettings { Width = 800, Height = 600, MinWidth = 650, MinHeight = 500, WizardIcon = ImageResources.BatchEdit.ToImageSource() };
			var builder = new WizardBuilder<BatchEditWizardData>();
			builder.BuildWizardScreen(settings);
			// The script page comes first because its OnNext stores the validated script in the
			// shared data, which is there for the job page that follows.
			builder.AddPage(new WizardPageReference<BatchEditWizardData, EditScriptWizardPage>(
					"TranslationMemoryBatchEditWizard_EditScriptPage",
					StringResources.TranslationMemoryBatchEditWizard_EditScriptPage_Name,
					StringResources.TranslationMemoryBatchEditWizard_EditScriptPage_Description,
					ImageResources.BatchEdit,
					"Batch_Edit_Wizard_Batch_Edit_Script"))
				.AddPage(new WizardPageReference<BatchEditWizardData, BatchEditJobWizardPage>(
					"TranslationMemoryBatchEditWizard_BatchEditJobWizardPage",
					StringResources.TranslationMemoryExportWizard_BatchEditJobWizardPage_Name,
					StringResources.TranslationMemoryExportWizard_BatchEditJobWizardPage_Description,
					ImageResources.BatchEdit,
					"Batch_Edit_Wizard_Applying_Batch_Edit_Script"));
			// The caller's data object goes into the wizard unchanged, together with its key,
			// title and icon.
			return builder.BuildWizard("TranslationMemoryBatchEditWizard", StringResources.TranslationMemoryBatchEditWizard_Title, data, ImageResources.BatchEdit);
		}
	}
}
