using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Views;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings
{
	/// <summary>
	/// The new project wizard's project server page: whether the project is published, on which server and location,
	/// and the users assigned to each target language and phase with their due dates (the project's planning
	/// settings, first those of its template). Moving on prepares the publication, which the summary names and the
	/// preparation page's job runs once the files are prepared, assigning the users their files.
	/// </summary>
	public class OneStepGroupShareWizardPage : AbstractInternalWizardPage<IProjectWizardData>
	{
		private ProjectServerSettingsModel _model;
		private IProject _modelProject;
		private IWizardControl _control;

		/// <summary>
		/// Read anew from the project when the wizard made another one.
		/// </summary>
		public ProjectServerSettingsModel Model
		{
			get
			{
				if (_model == null || _modelProject != Project)
				{
					_modelProject = Project;
					_model = new ProjectServerSettingsModel(Project.Settings.GetSettingsGroup<ProjectPlanningSettings>(), true);
				}

				return _model;
			}
		}

		private IProject Project => Site.Data.Project;

		private IEnumerable<Language> TargetLanguages => Project.LanguageDirections.Select(direction => direction.TargetLanguage).Distinct().ToList();

		public override IWizardControl GetControl()
		{
			if (_control == null)
			{
				ProjectServerSettingsModel.WireServiceLocator();
				_control = CreateView();
				UpdateView();
			}

			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			if (_control != null)
			{
				UpdateView();
			}
		}

		public override bool OnNext()
		{
			if (!Model.IsValid)
			{
				Site.Wizard.MessageService.ShowError(StringResources.ProjectWizard_ProjectServerLocationMissing);
				return false;
			}

			Model.Save();
			PreparePublication();
			return true;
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

		/// <summary>
		/// A project to be published is prepared for its server (a commute client address) and location; a publication
		/// prepared when the page was left before is forgotten first.
		/// </summary>
		private void PreparePublication()
		{
			var publication = Project.PublishProjectOperation;
			if (publication?.ServerUri != null && publication.Status == PublicationStatus.NotStarted)
			{
				publication.Rollback();
			}

			if (Model.PublishOnServer.Value)
			{
				var server = new Uri(Model.ServerLocation.Server);
				Project.ExecuteOperation("StudioPublishProjectOperation", server.GetProjectServerQualifiedUri(), Model.ServerLocation.Location);
			}
		}

		private IWizardControl CreateView()
		{
			return new ProjectSettingsView();
		}

		/// <summary>
		/// The view edits the model of the wizard's current project, in its target languages.
		/// </summary>
		private void UpdateView()
		{
			var view = (ProjectSettingsView)_control;
			view.Assignments = Model.Assignments;
			view.ProjectServerLocation = Model.ServerLocation;
			view.PublishOnServer = Model.PublishOnServer;
			view.ShowDueDate = Model.ShowDueDate;
			view.TargetLanguages = TargetLanguages;
		}
	}
}
