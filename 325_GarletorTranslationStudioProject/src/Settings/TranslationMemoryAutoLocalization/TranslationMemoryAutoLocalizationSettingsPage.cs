/*
 * Project settings page for translation memory auto-localization, built on the shared
 * TranslationMemorySettings group and edited inside a BeginEdit/EndEdit session.
 */
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryAutoLocalization
{
    internal class TranslationMemoryAutoLocalizationSettingsPage : AbstractProjectConfigurationSettingsPage
    {
        private TranslationMemorySettings _tmSettings;
		private TranslationMemoryAutoLocalizationView _view;
		private TranslationMemoryAutoLocalizationSettingsPageViewModel _viewModel;

		public TranslationMemoryAutoLocalizationSettingsPage()
		{
		}

		public override object GetControl()
		{
			// The settings, view and view model are created only on the first call;
			// ResetToDefaults, Save, AfterSave and Cancel all rely on this having happened.
			if (_view == null)
			{
				_tmSettings = SettingsBundle.GetSettingsGroup<TranslationMemorySettings>();
				_tmSettings.BeginEdit();

				_view = new TranslationMemoryAutoLocalizationView();
				_viewModel = new TranslationMemoryAutoLocalizationSettingsPageViewModel(_tmSettings);

				_view.DataContext = _viewModel;
			}

			return _view;
		}

		public override void Dispose()
		{
			_viewModel = null;
			_view = null;
		}

		public override void ResetToDefaults()
		{
			_viewModel.Reset();
		}

		public override void Save()
		{
			_viewModel.Save();
		}

		public override void AfterSave()
		{
			// Commits the edit session opened in GetControl, after Save has written the values.
			_tmSettings.EndEdit();
		}

		public override void Cancel()
		{
			_tmSettings.CancelEdit();
		}
	}
}
