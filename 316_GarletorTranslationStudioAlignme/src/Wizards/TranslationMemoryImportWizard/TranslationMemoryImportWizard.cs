/*
 * Builds a three-page import wizard around one shared TranslationMemoryImportWizardData object,
 * using the same AbstractWizard pattern as the align-documents wizard. It registers a
 * TranslationMemoryWizardPage, the LanguageDirectionWizardPage and an
 * AlignmentImportOptionsWizardPage in that sequence.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard.AlignmentImportOptions;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard
{
	internal class TranslationMemoryImportWizard : AbstractWizard<TranslationMemoryImportWizardData>
	{
		public TranslationMemoryImportWizard(TranslationMemoryImportWizardData data, IWizardForm<TranslationMemoryImportWizardData> wizardForm)
			: base("AlignmentEditorView_TranslationMemoryImportWizard", data, wizardForm, null)
		{
			// The base constructor receives the wizard id, data, form and a null last argument,
			// and the localized title is assigned after it runs.
			Title = StringResources.TranslationMemoryImportWizard_Title;
		}

		protected override void AddWizardPages()
		{
			AddWizardPage(new WizardPageReference<TranslationMemoryImportWizardData, TranslationMemoryWizardPage>(
					"AlignmentEditorView_TranslationMemoryImportWizard_AddCreateTMPage",
					StringResources.TranslationMemoryWizardPage_Name,
					StringResources.TranslationMemoryWizardPage_Description,
					ImageResources.AlignmentIcon,
					 "Step_1_Select_TM_for_Alignment"));
			// This page reuses the align-documents wizard's id, name and description resources and
			// key string unchanged, so editing those resources changes both wizards.
			AddWizardPage(new WizardPageReference<TranslationMemoryImportWizardData, LanguageDirectionWizardPage>(
					"AlignmentEditorView_AlignDocumentsWizard_LanguageDirectionPage",
					StringResources.AlignmentDocumentsWizard_LanguageDirectionPage_Name,
					StringResources.AlignmentDocumentsWizard_LanguageDirectionPage_Description,
					ImageResources.AlignmentIcon,
					"OpenServerBasedTmWizard_SelectTmLanguageDirectionPage"));
			// Registered last, after the language-direction page, with its own id and key string.
			AddWizardPage(new WizardPageReference<TranslationMemoryImportWizardData, AlignmentImportOptionsWizardPage>(
				"AlignmentEditorView_TranslationMemoryImportWizard_AlignmentImportOptionsPage",
				StringResources.AlignmentImportOptionsWizardPage_Name,
				StringResources.AlignmentImportOptionsWizardPage_Description,
				ImageResources.AlignmentIcon, 
				"Setting_AlignmentandTMImport_Options"));
		}
	}
}
