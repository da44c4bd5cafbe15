/*
 * Builds the import wizard on the data given. One settings object fixes the window's size and
 * icon, the builder gets six pages in a fixed order, and each page is declared through Page, which
 * prefixes its id and gives it the import icon. The finished wizard is bound to the same data
 * object the pages read and fill.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	/// <summary>
	/// Builds the wizard that imports files into a language direction of a memory: the files, the options for
	/// alignment files, the general options, the options for TMX files and for bilingual documents (each page shows
	/// only when such files are chosen), then the import.
	/// </summary>
	internal class ImportWizardFactory
	{
		public IWizard<IImportWizardData> CreateWizard(IImportWizardData data)
		{
			// The window opens at 800 by 600 and can't be shrunk below 650 by 500.
			var settings = new WizardSettings { Width = 800, Height = 600, MinWidth = 650, MinHeight = 500, WizardIcon = ImageResources.Import.ToImageSource() };
			var builder = new WizardBuilder<IImportWizardData>();
			// The window is built from these settings before any page is added.
			builder.BuildWizardScreen(settings);
			// AddPage returns the builder, so the calls chain; the importing page stands last,
			// after every page that fills the data it reads.
			builder.AddPage(Page<SelectFilesWizardPage>("SelectFilesPage", StringResources.TranslationMemoryImportWizard_SelectFilesPage_Name,
					StringResources.TranslationMemoryImportWizard_SelectFilesPage_Description, "Import_Wizard_Import_Files"))
				.AddPage(Page<AlignmentGeneralOptionsWizardPage>("AlignmentOptionsPage", StringResources.TranslationMemoryImportWizard_AlignmentOptionsPage_Name,
					StringResources.TranslationMemoryImportWizard_AlignmentOptionsPage_Description, "Import_Wizard_Alignment_Options"))
				.AddPage(Page<GeneralOptionsWizardPage>("GeneralOptionsPage", StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_Name,
					StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_Description, "Import_Wizard_General_Import_Options"))
				.AddPage(Page<TmxOptionsWizardPage>("TmxOptionsPage", StringResources.TranslationMemoryImportWizard_TmxOptionsPage_Name,
					StringResources.TranslationMemoryImportWizard_TmxOptionsPage_Description, "Import_Wizard_TMX_Import_Options"))
				.AddPage(Page<DocumentOptionsWizardPage>("DocumentOptionsPage", StringResources.TranslationMemoryImportWizard_DocumentOptionsPage_Name,
					StringResources.TranslationMemoryImportWizard_DocumentOptionsPage_Description, "Import_Wizard_Bilingual_Document_Options"))
				.AddPage(Page<ImportingWizardPage>("ImportingPage", StringResources.TranslationMemoryImportWizard_ImportingPage_Name,
					StringResources.TranslationMemoryImportWizard_ImportingPage_Description, "Import_Wizard_Importing"));
			// This wizard id is the prefix Page puts on each page id; for example
			// "SelectFilesPage" becomes "TranslationMemoryImportWizard_SelectFilesPage".
			return builder.BuildWizard("TranslationMemoryImportWizard", StringResources.TranslationMemoryImportWizard_Title, data, ImageResources.Import);
		}

		/// <summary>
		/// The new() constraint lets the reference create the page itself; the last argument is the
		/// page's help topic id.
		/// </summary>
		private static WizardPageReference<IImportWizardData, TPage> Page<TPage>(string id, string name, string description, string helpId)
			where TPage : class, IWizardPage<IImportWizardData>, new()
		{
			return new WizardPageReference<IImportWizardData, TPage>("TranslationMemoryImportWizard_" + id, name, description, ImageResources.Import, helpId);
		}
	}
}
