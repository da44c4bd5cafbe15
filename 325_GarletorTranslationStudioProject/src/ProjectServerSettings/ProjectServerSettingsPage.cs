using System;
using System.Linq;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Views;
using Garletor.TranslationStudio.ProjectManagement.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings
{
	/// <summary>
	/// The project template's project server page: whether the projects made from the template are published, on
	/// which server and location, and the users assigned to each of its target languages and phases (the template's
	/// planning settings, which its projects take).
	/// </summary>
	public class ProjectServerSettingsPage : AbstractProjectConfigurationSettingsPage
	{
		private ProjectServerSettingsModel _model;
		private IDisposable _control;

		public ProjectServerSettingsModel Model =>
			_model ?? (_model = new ProjectServerSettingsModel(SettingsBundle.GetSettingsGroup<ProjectPlanningSettings>(), false));

		public override bool HasDefaultSettings => false;

		public override object GetControl()
		{
			if (_control == null)
			{
				ProjectServerSettingsModel.WireServiceLocator();
				_control = CreateView();
			}

			return _control;
		}

		public override bool ValidateInput()
		{
			return Model.IsValid;
		}

		public override void Save()
		{
			Model.Save();
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				ProjectServerSettingsModel.UnwireServiceLocator();
				_control.Dispose();
				_control = null;
			}
		}

		private IDisposable CreateView()
		{
			return new ProjectSettingsView
			{
				Assignments = Model.Assignments,
				ProjectServerLocation = Model.ServerLocation,
				PublishOnServer = Model.PublishOnServer,
				ShowDueDate = Model.ShowDueDate,
				TargetLanguages = ProjectConfiguration.LanguageDirections.Select(direction => direction.TargetLanguage).Distinct().ToList()
			};
		}
	}
}
