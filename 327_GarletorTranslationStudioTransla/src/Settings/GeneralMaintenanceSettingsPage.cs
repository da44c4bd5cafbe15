using Garletor.Core.Settings;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.Settings;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Settings
{
	/// <summary>
	/// The maintenance view's page of the options: how tags show, how many units a page holds, the field values
	/// column and how many values it shows, whitespace characters and the font sizes of the view's cells. The page's
	/// model reads them from the manager's maintenance settings and the user's display settings when the page is
	/// made, and writes them back when the options are saved.
	/// </summary>
	internal class GeneralMaintenanceSettingsPage : AbstractSettingsPage
	{
		private GeneralMaintenanceSettingsViewModel _viewModel;
		// Held as object: the view is WPF, and a field of its type keeps the page from loading where WPF is not.
		private object _view;

		/// <summary>The page's model, made (and filled from the settings) when first asked for.</summary>
		public GeneralMaintenanceSettingsViewModel ViewModel
		{
			get
			{
				if (_viewModel == null)
				{
					var userSettings = StudioPluginManager.Resolve<IUserSettingsService>().UserSettings;
					_viewModel = new GeneralMaintenanceSettingsViewModel(StudioPluginManager.Resolve<ITranslationMemoryManagementService>(),
						UserSettingsHelper.GetDisplaySettings(userSettings));
					_viewModel.SetControlValues();
				}
				return _viewModel;
			}
		}

		public override object GetControl()
		{
			return _view ?? (_view = CreateView());
		}

		private object CreateView()
		{
			return new GeneralMaintenanceSettingsView { DataContext = ViewModel };
		}

		/// <summary>
		/// The typed counts must be whole numbers in their ranges; those that are become the counts saved, those that
		/// are not are shown as wrong.
		/// </summary>
		public override bool ValidateInput()
		{
			return ViewModel.Validate();
		}

		public override void Save()
		{
			ViewModel.Save();
		}

		public override void ResetToDefaults()
		{
			ViewModel.ResetToDefaults();
			ViewModel.TypedNumberOfTUs = ViewModel.NumberOfTranslationUnitsToDisplay.ToString();
			ViewModel.TypedNumberOfFields = ViewModel.NumberOfFieldValuesToDisplay.ToString();
		}
	}
}
