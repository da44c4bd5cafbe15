/*
 * Builds the alignment wizard with a fixed window size and a page list that depends on whether the
 * data already has a TM language direction. Without one, two pages for choosing or creating a TM
 * and picking its language direction come first. The files, general options and processing pages
 * always follow, in that order. Each page reference carries an id, a localized name and
 * description, an icon and a final identifier string.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	internal class AlignmentWizardFactory
	{
		public IWizard<IAlignmentWizardData> CreateWizard(IAlignmentWizardData data)
		{
			// The window opens at 980 by 600 and cannot be shrunk below 650 by 550.
			WizardSettings settings = new WizardSettings { Width = 980, Height = 600, MinWidth = 650, MinHeight = 550, WizardIcon = ImageResources.AlignTranslatedDocumentsAction.ToImageSource() };

			WizardBuilder<IAlignmentWizardData> builder = new WizardBuilder<IAlignmentWizardData>();
			builder.BuildWizardScreen(settings);

			// If TM file is not a file based TM we need to start from select TM page
			if (data.TmLanguageDirection == null)
			{
				// With no direction the wizard has five pages, such as when the TM is not
				// file-based; otherwise it has three.
				builder.AddPage(new WizardPageReference<IAlignmentWizardData, AddCreateTMWizardPage>(
						"AlignmentWizard_AddCreateTMPage",
						StringResources.AlignmentWizard_AddCreateTMPage_Name,
						StringResources.AlignmentWizard_AddCreateTMPage_Description,
						ImageResources.AlignTranslatedDocumentsAction,
						"Step_1_Select_TM_for_Alignment"))
					.AddPage(new WizardPageReference<IAlignmentWizardData, LanguageDirectionWizardPage>(
						"AlignmentWizard_LanguageDirectionPage",
						StringResources.AlignmentWizard_LanguageDirectionPage_Name,
						StringResources.AlignmentWizard_LanguageDirectionPage_Description,
						ImageResources.AlignTranslatedDocumentsAction,
						"OpenServerBasedTmWizard_SelectTmLanguageDirectionPage"));
			}

			// The general options page in this sequence reports itself unavailable when
			// GenerateAlignmentFiles is set.
			builder.AddPage(new WizardPageReference<IAlignmentWizardData, FilesWizardPage>(
						"AlignmentWizard_FilesPage",
						StringResources.AlignmentWizard_FilesPage_Name,
						StringResources.AlignmentWizard_FilesPage_Description,
						ImageResources.AlignTranslatedDocumentsAction,
						"Step_2_Select_Files_to_Align"))
				.AddPage(new WizardPageReference<IAlignmentWizardData, AlignmentGeneralOptionsWizardPage>(
						"AlignmentWizard_GeneralOptionsPage",
						StringResources.AlignmentWizard_GeneralOptionsPage_Name,
						StringResources.AlignmentWizard_GeneralOptionsPage_Description,
						ImageResources.AlignTranslatedDocumentsAction,
						"Setting_Alignment_and_TM_Import_Options"))
				.AddPage(new WizardPageReference<IAlignmentWizardData, AligningWizardPage>(
						"AlignmentWizard_FinalPage",
						StringResources.AlignmentWizard_FinalPage_Name,
						StringResources.AlignmentWizard_FinalPage_Description,
						ImageResources.AlignTranslatedDocumentsAction,
						"Processing_Files_for_Alignment"));
			// The TmLanguageDirection check above runs only once, at build time, so setting the
			// direction later does not add or remove the TM selection pages.
			return builder.BuildWizard("AlignmentWizard", StringResources.AlignmentWizard_Title, data, ImageResources.AlignTranslatedDocumentsAction);
		}
	}
}
