/*
 * Sets up an alignment wizard over IAlignmentWizardData, giving it a title and icon and
 * registering its pages. When the data has no TM language direction, a TM selection page and a
 * language direction page are added first. The files, general options and final aligning pages are
 * added in every case.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	internal class Wizard:AbstractWizard<IAlignmentWizardData>
	{
		/// <summary>
		/// Passes the fixed identifier "AlignmentWizard", the shared data object and the hosting
		/// form to the base wizard.
		/// </summary>
		public Wizard(IAlignmentWizardData data, IWizardForm<IAlignmentWizardData> wizardForm) : base("AlignmentWizard", data, wizardForm)
		{
			Title = StringResources.AlignmentWizard_Title;
			TitleIcon = ImageResources.AlignTranslatedDocumentsAction;
		}

		protected override void AddWizardPages()
		{
            // A null direction adds the TM and language direction steps ahead of the rest. When a
            // direction is already set, only the three pages below are registered.
            if (Data.TmLanguageDirection == null)
            {
                AddWizardPage(new WizardPageReference<IAlignmentWizardData, AddCreateTMWizardPage>("AlignmentWizard_AddCreateTMPage", StringResources.AlignmentWizard_AddCreateTMPage_Name, StringResources.AlignmentWizard_AddCreateTMPage_Description, ImageResources.AlignTranslatedDocumentsAction, "Step_1_Select_TM_for_Alignment"));
                AddWizardPage(new WizardPageReference<IAlignmentWizardData, LanguageDirectionWizardPage>("AlignmentWizard_LanguageDirectionPage", StringResources.AlignmentWizard_LanguageDirectionPage_Name, StringResources.AlignmentWizard_LanguageDirectionPage_Description, ImageResources.AlignTranslatedDocumentsAction, "OpenServerBasedTmWizard_SelectTmLanguageDirectionPage"));
            }
			// Each reference carries a page id, display name, description, shared icon and a final
			// string key.
			AddWizardPage(new WizardPageReference<IAlignmentWizardData, FilesWizardPage>("AlignmentWizard_FilesPage", StringResources.AlignmentWizard_FilesPage_Name, StringResources.AlignmentWizard_FilesPage_Description, ImageResources.AlignTranslatedDocumentsAction, "Step_2_Select_Files_to_Align"));
			AddWizardPage(new WizardPageReference<IAlignmentWizardData, AlignmentGeneralOptionsWizardPage>("AlignmentWizard_GeneralOptionsPage", StringResources.AlignmentWizard_GeneralOptionsPage_Name, StringResources.AlignmentWizard_GeneralOptionsPage_Description, ImageResources.AlignTranslatedDocumentsAction, "Setting_Alignment_and_TM_Import_Options"));
			AddWizardPage(new WizardPageReference<IAlignmentWizardData, AligningWizardPage>("AlignmentWizard_FinalPage", StringResources.AlignmentWizard_FinalPage_Name, StringResources.AlignmentWizard_FinalPage_Description, ImageResources.AlignTranslatedDocumentsAction, "Processing_Files_for_Alignment"));
		}
	}
}
