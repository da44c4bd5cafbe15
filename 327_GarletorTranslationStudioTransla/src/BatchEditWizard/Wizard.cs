/*
 * Sets up a two-page wizard over BatchEditWizardData. The constructor gives the wizard its title
 * and icon. AddWizardPages then registers an edit-script page followed by a batch-edit job page.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard
{
	internal class Wizard : AbstractWizard<BatchEditWizardData>
	{
		public Wizard(BatchEditWizardData data, IWizardForm<BatchEditWizardData> wizardForm) : base(
			"TranslationMemoryBatchEditWizard", data, wizardForm, null)
		{
			Title = StringResources.TranslationMemoryBatchEditWizard_Title;

			TitleIcon = ImageResources.BatchEdit;
		}

		/// <summary>
		/// Each page reference pairs BatchEditWizardData with a page type. It also passes an
		/// identifier, a localized name and description, an icon and a final key string.
		/// </summary>
		protected override void AddWizardPages()
		{
			AddWizardPage(
				new WizardPageReference<BatchEditWizardData, EditScriptWizardPage>(
					"TranslationMemoryBatchEditWizard_EditScriptPage",
					StringResources.TranslationMemoryBatchEditWizard_EditScriptPage_Name,
					StringResources.TranslationMemoryBatchEditWizard_EditScriptPage_Description,
					ImageResources.BatchEdit,
					"Batch_Edit_Wizard_Batch_Edit_Script"));

			// This job page is added after the script page. Its name and description come from
			// resources whose names begin with TranslationMemoryExportWizard.
			AddWizardPage(new WizardPageReference<BatchEditWizardData, BatchEditJobWizardPage>(
				"TranslationMemoryBatchEditWizard_BatchEditJobWizardPage",
				StringResources.TranslationMemoryExportWizard_BatchEditJobWizardPage_Name,
				StringResources.TranslationMemoryExportWizard_BatchEditJobWizardPage_Description,
				ImageResources.BatchEdit,
				"Batch_Edit_Wizard_Applying_Batch_Edit_Script"));
		}
	}
}
