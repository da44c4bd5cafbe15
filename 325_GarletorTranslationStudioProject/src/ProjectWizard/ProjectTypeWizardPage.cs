/*
 * Lets the user base a new project either on a project template or on an existing project used as
 * a reference. On Next, the page creates the project through the project server and stores it in
 * the shared wizard data. The last used template, the last used reference project and the
 * template-or-reference choice are kept in a per-user settings group. The page remembers the
 * choice the current project was created from. Pressing Next again either keeps that project or,
 * after the user confirms, deletes it and creates a new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Licencing;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard
{
	internal class ProjectTypeWizardPage : AbstractInternalWizardPage<IProjectWizardData>
	{
		#region Constants

		/// <summary>
		/// Names of values in the settings group; the two Id settings hold Guids.
		/// </summary>
		private const string UseProjectTemplate_Setting = "UseProjectTemplate";
		private const string LastUsedProjectTemplateId_Setting = "LastUsedProjectTemplateId";
		private const string LastUsedReferenceProjectId_Setting = "LastUsedReferenceProjectId";

		#endregion

		#region Private fields

		private ProjectTypeWizardPageControl _control;
		private ISettingsGroup _settings;

		/// <summary>
		/// The choice the current Site.Data.Project was created from; HasChangedProjectType
		/// compares against it, and declining a change restores it to the control.
		/// </summary>
		private bool _currentUseProjectTemplate;
		private IProjectTemplate _currentSelectedProjectTemplate;
		private IProject _currentSelectedReferenceProject;
		

		#endregion

		#region Constructor

		public ProjectTypeWizardPage()
		{
		}

		#endregion

		#region IInternalWizardPage implementation

		protected override void OnInit(IWizardPageSite<IProjectWizardData> site)
		{
			base.OnInit(site);

			_control = new ProjectTypeWizardPageControl(Site.Data);
			_control.ProjectServer = site.Data.ProjectServer;
			_control.ProjectTemplates = site.Data.ProjectServer.ProjectTemplates;
			_control.ReferenceProjects = site.Data.ProjectServer.MyProjects;

			RestoreSettings();
		}

		public override Control GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
		}

		public override bool OnNext()
		{
			if (!_control.ValidateChildren())
				return false;

			if (Site.Data.Project != null)
			{
				//if the user has not actually changed the project type then we can exit immediately
				if (!HasChangedProjectType())
					return true;

				// Yes deletes the existing project and clears it, so the code below creates a
				// replacement.
				DialogResult result = GlobalServices.MessageService.AskYesNoQuestion(_control, StringResources.ProjectWizard_ChangeProjectType);
				if (result == DialogResult.No)
				{
					_control.UseProjectTemplate = _currentUseProjectTemplate;
					_control.SelectedProjectTemplate = _currentSelectedProjectTemplate;
					_control.SelectedReferenceProject = _currentSelectedReferenceProject;
					return false;
				}

				Site.Data.Project.Delete();
				Site.Data.Project = null;
			}

			// Recorded before validation; while Site.Data.Project is null these values are not
			// compared, so a refusal below does not affect the next press of Next.
			UpdateCurrentProjectType();

			// A name already in the wizard data is kept; otherwise a free numbered name is
			// generated.
			string projectName = Site.Data.ProjectName ?? GenerateProjectName();
			// This call creates the folder on disk.
			string defaultProjectLocation = GetDefaultProjectLocalDataFolder(projectName);
            
			if (_control.UseProjectTemplate)
			{
				if (!ValidateProjectTemplate(_control.SelectedProjectTemplate))
					return false;
			}
			else
			{
				if (!ValidateReferenceProject(_control.SelectedReferenceProject))
					return false;

                // Resets the ExportForReviewTaskSettings group on the reference project itself
                // before it becomes the base of the new project.
                ResetUnwantedSettings(_control.SelectedReferenceProject);
			}

			Language sourceLanguage;
			Language[] targetLanguages;
			// The cast gives both branches of the conditional the single type
			// IProjectConfiguration.
			GetDefaultProjectLanguages(_control.UseProjectTemplate ? _control.SelectedProjectTemplate : (IProjectConfiguration)_control.SelectedReferenceProject, out sourceLanguage, out targetLanguages);
			
            if (_control.UseProjectTemplate)
				Site.Data.Project = Site.Data.ProjectServer.CreateNewProject(projectName, sourceLanguage, targetLanguages,
					_control.SelectedProjectTemplate, defaultProjectLocation);
			else
				Site.Data.Project = Site.Data.ProjectServer.CreateNewProject(projectName, sourceLanguage, targetLanguages,
					_control.SelectedReferenceProject, defaultProjectLocation);

			SaveSettings();

			return true;
		}

		/// <summary>
		/// Tries the recent-projects location first, then the default one, and returns the first
		/// folder whose creation raises no exception. Every exception is swallowed, so only the
		/// failure of both attempts surfaces.
		/// </summary>
		private string GetDefaultProjectLocalDataFolder(string projectName)
		{
			string[] possibleProjectFolders = new[]
				{
					Path.Combine(CommonPaths.RecentProjectsLocation, projectName),
					Path.Combine(CommonPaths.DefaultProjectsLocation, projectName)
				};

			foreach (string possibleFolder in possibleProjectFolders)
				try
				{
					new DirectoryInfo(possibleFolder).Create();
					return possibleFolder;
				}
				catch
				{
				}
			// if both primary and fallback attempt to create the project location fail
			// there isn't much else we can do than error out
			throw new Exception("Could not create default project folder.");
		}

		/// <summary>
		/// A template whose file is missing is deleted, and the list is reloaded, so the user must
		/// pick another before Next can succeed.
		/// </summary>
		private bool ValidateProjectTemplate(IProjectTemplate projectTemplate)
		{
			if (!File.Exists(projectTemplate.FilePath))
			{
				GlobalServices.MessageService.ShowError(
					Site.Wizard.NativeWindow,
					StringResources.ProjectTypeWizardPage_ProjectTemplateNotFound);
				projectTemplate.Delete();
				_control.ProjectTemplates = Site.Data.ProjectServer.ProjectTemplates;
				return false;
			}
			return true;
		}

		private bool ValidateReferenceProject(IProject project)
		{
			if (!File.Exists(project.ProjectFilePath))
			{
				GlobalServices.MessageService.ShowError(
					Site.Wizard.NativeWindow,
					StringResources.ProjectTypeWizardPage_ReferenceProjectNotFound);
				project.Delete();
				_control.ReferenceProjects = Site.Data.ProjectServer.MyProjects;
				return false;
			}
			return true;
		}

		public override void Dispose()
		{
			if (_control != null)
				_control.Dispose();
		}

		#endregion

		#region Private methods

		private void RestoreSettings()
		{
			// The group is keyed by this class's full type name.
			_settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(typeof (ProjectTypeWizardPage).FullName);

			// restore last used project template
			Setting<Guid> lastUsedProjectTemplateId;
			IProjectTemplate template = null;
			// Selection falls back from the saved id to the first listed item, and stays empty if
			// the list is empty.
			if (_settings.GetSetting(LastUsedProjectTemplateId_Setting, out lastUsedProjectTemplateId))
				template = Site.Data.ProjectServer.GetProjectTemplate(lastUsedProjectTemplateId.Value);
			if (template != null)
				_control.SelectedProjectTemplate = template;
			else if (_control.ProjectTemplates.Length > 0)
				_control.SelectedProjectTemplate = _control.ProjectTemplates[0];

			// restore last used reference project
			Setting<Guid> lastUsedReferenceProjectId;
			IProject project = null;
			if (_settings.GetSetting(LastUsedReferenceProjectId_Setting, out lastUsedReferenceProjectId))
				project = Site.Data.ProjectServer.GetProject(lastUsedReferenceProjectId.Value);
			if (project != null)
				_control.SelectedReferenceProject = project;
			else if (_control.ReferenceProjects.Length > 0)
				_control.SelectedReferenceProject = _control.ReferenceProjects[0];

			// The stored flag defaults to true, but template mode needs a selected template; with
			// no templates the page starts in reference-project mode.
			_control.UseProjectTemplate = _settings.GetSetting(UseProjectTemplate_Setting, true) && _control.SelectedProjectTemplate != null;

			// With neither a template nor a reference project, initialisation throws.
			if (!_control.UseProjectTemplate && _control.SelectedReferenceProject == null)
				throw new InvalidOperationException(StringResources.ProjectTypeWizardPage_NoTemplatesOrProjectsAvailable);
		}

		private void SaveSettings()
		{
			if (_control.SelectedProjectTemplate != null)
				_settings.GetSetting<Guid>(LastUsedProjectTemplateId_Setting).Value = _control.SelectedProjectTemplate.Guid;
			else
				_settings.GetSetting<Guid>(LastUsedProjectTemplateId_Setting).Reset();

			if (_control.SelectedReferenceProject != null)
				_settings.GetSetting<Guid>(LastUsedReferenceProjectId_Setting).Value = _control.SelectedReferenceProject.Guid;
			else
				_settings.GetSetting<Guid>(LastUsedReferenceProjectId_Setting).Reset();
		}

	    private void ResetUnwantedSettings(IProject project)
	    {
            ((SettingsGroup)project.Settings.GetSettingsGroup<ExportForReviewTaskSettings>()).Reset();
	    }

	    /// <summary>
	    /// Counts up from 1 through the resource format string until the name is neither known to
	    /// the server nor a folder under the recent-projects location. Example: if the names for 1
	    /// and 2 are taken, the name for 3 is returned.
	    /// </summary>
	    private string GenerateProjectName()
		{
			int count = 1;
			string projectName;
			do
			{
				IProjectServer projectServer = Site.Data.ProjectServer;

				projectName = String.Format(StringResources.ProjectTypeWizardPage_ProjectNameFormatString, count++);
			}
			while (Site.Data.ProjectServer.GetProject(projectName) != null ||
				   Directory.Exists(Path.Combine(CommonPaths.RecentProjectsLocation, projectName)));

			return projectName;
		}

		/// <summary>
		/// The source comes from the first direction; the targets are the valid targets of every
		/// direction sharing that source. Example: [en→de, en→fr, de→en] gives source en and
		/// targets [de, fr]. With no directions, the default source language and no targets are
		/// used.
		/// </summary>
		private static void GetDefaultProjectLanguages(IProjectConfiguration config, out Language sourceLanguage, out Language[] targetLanguages)
		{
			ILanguageDirection[] languageDirs = config.LanguageDirections;
			if (languageDirs.Length == 0)
			{
				sourceLanguage = FreelanceLanguages.DefaultSourceLanguage;
				targetLanguages = new Language[] { };
				return;
			}

			sourceLanguage = languageDirs[0].SourceLanguage;
			List<Language> targetLangsList = new List<Language>();
			foreach (ILanguageDirection langDir in languageDirs)
			{
				if (sourceLanguage.Equals(langDir.SourceLanguage) && !Language.IsNullOrInvalid(langDir.TargetLanguage))
					targetLangsList.Add(langDir.TargetLanguage);
			}

			targetLanguages = targetLangsList.ToArray();
		}

		private void UpdateCurrentProjectType()
		{
			_currentUseProjectTemplate = _control.UseProjectTemplate;
			_currentSelectedProjectTemplate = _control.SelectedProjectTemplate;
			_currentSelectedReferenceProject = _control.SelectedReferenceProject;
		}

		/// <summary>
		/// The != operator on these interface types compares object references, not contents.
		/// </summary>
		private bool HasChangedProjectType()
		{
			return (_control.UseProjectTemplate != _currentUseProjectTemplate ||
				_control.SelectedProjectTemplate != _currentSelectedProjectTemplate ||
				_control.SelectedReferenceProject != _currentSelectedReferenceProject);
		}

		#endregion
	}
}
