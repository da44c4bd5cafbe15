using Garletor.TranslationStudio.ProjectManagement.Settings.ProjectTemplateDetailsSettings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The details of a project template: its name, description, the folder its projects go in and whether its start
	/// sequence runs the quality estimation analysis; saving writes them into the template.
	/// </summary>
	internal class ProjectTemplateDetailsSettingsPage : AbstractProjectConfigurationSettingsPage
	{
		private ProjectTemplateDetailsSettingsView _view;
		private ProjectTemplateDetailsSettingsViewModel _viewModel;

		public override object GetControl()
		{
			if (_view == null)
			{
				_viewModel = new ProjectTemplateDetailsSettingsViewModel(new BrowseCommand(), ProjectTemplate);
				_view = new ProjectTemplateDetailsSettingsView { DataContext = _viewModel };
			}
			return _view;
		}

		public override bool ValidateInput()
		{
			return _viewModel == null || _viewModel.Validate();
		}

		public override void ResetToDefaults()
		{
			_viewModel?.Reset();
		}

		public override void Save()
		{
			_viewModel?.SaveProjectTemplate();
		}

		public override void Dispose()
		{
			_view = null;
			_viewModel = null;
		}
	}
}
