/*
 * Mirrors the wizard data's additional-content options as properties the page binds to. OnShow
 * copies each option from the shared ICreateProjectPackageWizardData into the page, and Submit
 * copies each one back. Every flag maps one to one except ProjectTranslationMemoryOptions, which
 * has three values: the page splits it into two flags on show and folds the two back into one
 * value on submit.
 */
using Garletor.Desktop.Platform.Interfaces;
using Garletor.ProjectApi;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
	/// <summary>
	/// Additional contents page of the project package wizard: what the packages carry besides their files (reports,
	/// memories, AutoSuggest dictionaries, termbases) and what they leave out. The choices are read from the wizard's
	/// data when the page shows (the user's last choices) and written back when it is left forward.
	/// </summary>
	public class AdditionalPackageContentsViewModel : AbstractWizardPageViewModel<ICreateProjectPackageWizardData>
	{
		public AdditionalPackageContentsViewModel(IIconsProvider iconsProvider)
		{
			PageTitle = StringResources.CreateProjectPackageWizard_AdditionalContentsPage_Name;
			PageDescription = StringResources.CreateProjectPackageWizard_AdditionalContentsPage_Description;
			// The provider's entry for the create project package action is cast to a WPF
			// ImageSource, so an entry of another type throws InvalidCastException here.
			Icon = (System.Windows.Media.ImageSource)iconsProvider.PackageIcons[ActionNames.Create_Project_Package.ToString()];
		}

		/// <summary>
		/// Key the wizard uses to open the help topic for this page.
		/// </summary>
		public override string HelpId => "Create_Project_Package_Wizard_Additional_Options";

		public bool IncludeReports { get => Get(() => IncludeReports); set => Set(() => IncludeReports, value); }

		public bool IncludeExistingReports { get => Get(() => IncludeExistingReports); set => Set(() => IncludeExistingReports, value); }

		public bool RecomputeStatistics { get => Get(() => RecomputeStatistics); set => Set(() => RecomputeStatistics, value); }

		public bool IncludeMainTranslationMemories { get => Get(() => IncludeMainTranslationMemories); set => Set(() => IncludeMainTranslationMemories, value); }

		public bool RemoveServerBasedTranslationMemories { get => Get(() => RemoveServerBasedTranslationMemories); set => Set(() => RemoveServerBasedTranslationMemories, value); }

		public bool IncludeAutoSuggestDictionaries { get => Get(() => IncludeAutoSuggestDictionaries); set => Set(() => IncludeAutoSuggestDictionaries, value); }

		public bool IncludeTermbases { get => Get(() => IncludeTermbases); set => Set(() => IncludeTermbases, value); }

		public bool RemoveAutomatedTranslationProviders { get => Get(() => RemoveAutomatedTranslationProviders); set => Set(() => RemoveAutomatedTranslationProviders, value); }

		/// <summary>Whether the packages carry project memories (made new, or those the project has).</summary>
		public bool IncludeProjectTranslationMemories { get => Get(() => IncludeProjectTranslationMemories); set => Set(() => IncludeProjectTranslationMemories, value); }

		/// <summary>Whether the project memories are made new for the packages rather than those the project has.</summary>
		public bool CreateNewProjectTranslationMemories { get => Get(() => CreateNewProjectTranslationMemories); set => Set(() => CreateNewProjectTranslationMemories, value); }

		public override void OnShow(bool navigatesForward)
		{
			base.OnShow(navigatesForward);
			// The values are read again each time the page shows, so anything the user changed
			// without submitting is replaced by what the model holds.
			IncludeReports = _model.IncludeReports;
			IncludeExistingReports = _model.IncludeExistingReports;
			RecomputeStatistics = _model.RecomputeStatistics;
			IncludeMainTranslationMemories = _model.IncludeMainTranslationMemories;
			RemoveServerBasedTranslationMemories = _model.RemoveServerBasedTranslationMemories;
			IncludeAutoSuggestDictionaries = _model.IncludeAutoSuggestDictionaries;
			IncludeTermbases = _model.IncludeTermbases;
			RemoveAutomatedTranslationProviders = _model.RemoveAutomatedTranslationProviders;
			// Traces: None gives false and false, UseExisting gives true and false, and CreateNew
			// gives true and true.
			IncludeProjectTranslationMemories = _model.ProjectTranslationMemoryOptions != ProjectTranslationMemoryOptions.None;
			CreateNewProjectTranslationMemories = _model.ProjectTranslationMemoryOptions == ProjectTranslationMemoryOptions.CreateNew;
		}

		public override bool Submit()
		{
			_model.IncludeReports = IncludeReports;
			_model.IncludeExistingReports = IncludeExistingReports;
			_model.RecomputeStatistics = RecomputeStatistics;
			_model.IncludeMainTranslationMemories = IncludeMainTranslationMemories;
			_model.RemoveServerBasedTranslationMemories = RemoveServerBasedTranslationMemories;
			_model.IncludeAutoSuggestDictionaries = IncludeAutoSuggestDictionaries;
			_model.IncludeTermbases = IncludeTermbases;
			_model.RemoveAutomatedTranslationProviders = RemoveAutomatedTranslationProviders;
			// The inclusion flag wins over the creation flag: if include is false the result is
			// None, even when create is still true. If include is true and create is false the
			// result is UseExisting, and if both are true it is CreateNew.
			_model.ProjectTranslationMemoryOptions = !IncludeProjectTranslationMemories
				? ProjectTranslationMemoryOptions.None
				: CreateNewProjectTranslationMemories ? ProjectTranslationMemoryOptions.CreateNew : ProjectTranslationMemoryOptions.UseExisting;
			// Always true: none of these choices can keep the user on the page.
			return true;
		}
	}
}
