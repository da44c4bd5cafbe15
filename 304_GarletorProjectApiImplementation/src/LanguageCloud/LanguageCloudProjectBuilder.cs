/*
 * Builds or refreshes the local copy of a cloud project through an IProjectsProvider. The
 * constructor first strips a value derived from the project Id out of the translation profile
 * name, changing the DetailedProject it was given. CreateProject makes a folder named after the
 * Id, creates the project from a shared template (creating and saving that template on first use),
 * saves project and provider, then reloads. UpdateProject finds the existing project by Id and
 * lets its cloud repository refresh it between two reloads.
 */
using System;
using System.IO;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Desktop.Logger;
using Garletor.ProjectApi.Implementation.ProjectSettings;
using Garletor.ProjectApi.Implementation.Repositories;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation.LanguageCloud;

public class LanguageCloudProjectBuilder
{
	private const string ProjectOrigin = "LC project";

	private readonly ILog _logger;

	private readonly DetailedProject _languageCloudProject;

	private readonly IProjectsProvider _projectsProvider;

	public LanguageCloudProjectBuilder(IProjectsProvider projectsProvider, DetailedProject languageCloudProject)
	{
		_logger = LoggerFactory.GetLogger("LanguageCloudProjectBuilder");
		_projectsProvider = projectsProvider;
		_languageCloudProject = languageCloudProject;
		// Runs before any create or update, so both see the cleaned profile name.
		ReviewTranslationEngineName();
	}

	public IProject CreateProject(string defaultTemplateLocation)
	{
		try
		{
			// Each cloud project gets its own folder under the provider's local data folder, named
			// by its Id.
			string path = Path.Combine(_projectsProvider.LocalDataFolder, _languageCloudProject.Id);
			_projectsProvider.CheckProjectFolder(path);
			IProject project = _projectsProvider.CreateNewProject(_languageCloudProject, GetProjectTemplate(defaultTemplateLocation), path);
			project.Save();
			_projectsProvider.Save();
			project.ForceReload();
			return project;
		}
		catch (Exception exception)
		{
			// Failures are logged here and rethrown unchanged, so callers still see the original
			// exception.
			_logger.Error(exception);
			throw;
		}
	}

	public void UpdateProject()
	{
		// Guid.Parse throws when the Id isn't a Guid; nothing happens unless the provider returns
		// a concrete Project.
		if (_projectsProvider.GetProject(Guid.Parse(_languageCloudProject.Id)) is Project project)
		{
			project.ForceReload();
			(project.ProjectRepository as LanguageCloudProjectRepository)?.Refresh(project, _languageCloudProject);
			project.ForceReload();
		}
	}

	private IProjectTemplate GetProjectTemplate(string defaultTemplateLocation)
	{
		// The template is looked up by name, so it is created and saved only when none exists yet
		// and is reused afterwards.
		IProjectTemplate projectTemplate = _projectsProvider.GetProjectTemplate(StringResources.LCProjectTemplate_Name);
		if (projectTemplate == null)
		{
			projectTemplate = _projectsProvider.CreateNewProjectTemplate(StringResources.LCProjectTemplate_Name, StringResources.LCProjectTemplate_Description, Path.Combine(defaultTemplateLocation, StringResources.LCProjectTemplate_Name + FileTypes.TemplateFileExtension));
			projectTemplate.Settings.GetSettingsGroup<Implementation.ProjectSettings.ProjectSettings>().ProjectOrigin = "LC project";
			projectTemplate.Save();
		}
		return projectTemplate;
	}

	private void ReviewTranslationEngineName()
	{
		// Drops the last 8 characters of the Id, then all hyphens: "ab-cd-12345678" gives "ab-cd-"
		// and then "abcd". An Id shorter than 8 characters makes Remove throw.
		string accountId = _languageCloudProject.Id.Remove(_languageCloudProject.Id.Length - 8).Replace("-", "");
		if (_languageCloudProject.TranslationProfileName != null && _languageCloudProject.TranslationProfileName.Contains(accountId))
		{
			// Replace removes every occurrence, not only the first.
			_languageCloudProject.TranslationProfileName = _languageCloudProject.TranslationProfileName.Replace(accountId, "");
		}
	}
}
