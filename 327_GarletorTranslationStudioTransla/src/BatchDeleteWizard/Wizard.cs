/*
 * Sets up a two-page wizard over BatchDeleteWizardData. The constructor gives the wizard its title
 * and icon. AddWizardPages then registers a delete-script page followed by a batch-delete job
 * page.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard
{
	internal class Wizard : AbstractWizard<BatchDeleteWizardData>
	{
		public Wizard(BatchDeleteWizardData data, IWizardForm<BatchDeleteWizardData> wizardForm) : base(
			"TranslationMemoryBatchDeleteWizard", data, wizardForm, null)
		{
			Title = StringResources.TranslationMemoryBatchDeleteWizard_Title;

			TitleIcon = ImageResources.BatchDelete;
		}

		/// <summary>
		/// Each AddWizardPage call pairs BatchDeleteWizardData with a page type. The remaining
		/// string arguments are an identifier, a localized name, a description, an icon and a final
		/// key, passed in that order.
		/// </summary>
		protected override void AddWizardPages()
		{
			AddWizardPage(
				new WizardPageReference<BatchDeleteWizardData, DeleteScriptWizardPage>(
					"TranslationMemoryBatchDeleteWizard_DeleteScriptPage",
					StringResources.TranslationMemoryBatchDeleteWizard_DeleteScriptPage_Name,
					StringResources.TranslationMemoryBatchDeleteWizard_DeleteScriptPage_Description,
					ImageResources.BatchDelete,
					"Batch_Delete_Wizard_Batch_Delete_Filter"));

			// This page is added second, after the delete-script page. It uses the BatchEdit image
			// rather than BatchDelete.
			AddWizardPage(new WizardPageReference<BatchDeleteWizardData, BatchDeleteJobWizardPage>(
				"TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage",
				StringResources.TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage_Name,
				StringResources.TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage_Description,
				ImageResources.BatchEdit,
				"Batch_Delete_Wizard_Applying_Batch_Delete_Script"));
		}
	}
}
