using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	/// <summary>
	/// The auto-propagation settings page: its view (WPF) shows the view model, which reads and writes the user's
	/// auto-propagation settings.
	/// </summary>
	internal class AutopropagateSettingsPage : AbstractSettingsPage
	{
		private readonly IEditorPreferences _editorPreferences;
		private AutopropagateSettingsPageViewModel _viewModel;

		// The view is a WPF control, held as an object so that the page loads where WPF does not (Mono).
		private object _view;

		public AutopropagateSettingsPage(IEditorPreferences editorPreferences)
		{
			_editorPreferences = editorPreferences;
		}

		public override object GetControl()
		{
			if (_view == null)
			{
				_viewModel = new AutopropagateSettingsPageViewModel(_editorPreferences.AutopropagateUserSettings);
				_viewModel.SetControlValues();
				_view = CreateView(_viewModel);
			}
			return _view;
		}

		public override void ResetToDefaults()
		{
			_viewModel?.ResetToDefaults();
		}

		public override void Save()
		{
			_viewModel?.SaveValues();
		}

		public override void Dispose()
		{
			_view = null;
			_viewModel = null;
		}

		private static object CreateView(AutopropagateSettingsPageViewModel viewModel)
		{
			return new AutopropagateSettingsPageView { DataContext = viewModel };
		}
	}
}
