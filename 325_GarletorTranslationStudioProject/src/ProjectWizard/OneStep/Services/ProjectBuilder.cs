using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.BatchTask;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
	/// <summary>
	/// Makes the one-step wizard's project in the projects provider from the template or earlier project the user
	/// picked, and brings it in line with the name, folder and languages the page holds.
	/// </summary>
	public class ProjectBuilder
	{
		private readonly IProjectsProvider _projectsProvider;
		private readonly Language _defaultTargetLanguage;
		private readonly IBatchTaskDataProvider _batchTaskDataProvider;

		public ProjectBuilder(IProjectsProvider projectsProvider, Language defaultTargetLanguage, IBatchTaskDataProvider batchTaskDataProvider, List<Language> customLanguages)
		{
			_projectsProvider = projectsProvider;
			_defaultTargetLanguage = defaultTargetLanguage;
			_batchTaskDataProvider = batchTaskDataProvider;
			CustomLanguages = customLanguages ?? new List<Language>();
		}

		/// <summary>
		/// The languages the user added to the studio's language list, which the target languages may name too.
		/// </summary>
		public List<Language> CustomLanguages { get; }

		/// <summary>
		/// The target languages a new project starts with: the reference's, else the editor's default target
		/// language.
		/// </summary>
		public List<Language> GetDefaultTargetLanguages(ProjectReference reference)
		{
			var languages = reference?.DefaultTargetLanguages ?? new List<Language>();
			if (languages.Count == 0 && _defaultTargetLanguage != null)
			{
				languages.Add(_defaultTargetLanguage);
			}
			return languages;
		}

		/// <summary>
		/// The task sequences the new project's files can be prepared with.
		/// </summary>
		public List<BatchTaskItem> GetTaskTemplates()
		{
			return _batchTaskDataProvider.GetTaskTemplates();
		}

		/// <summary>
		/// Makes the project in <paramref name="location"/>, with the template's or earlier project's settings.
		/// </summary>
		public IProject Build(string name, string location, ProjectReference reference, Language sourceLanguage, IEnumerable<Language> targetLanguages)
		{
			var targets = targetLanguages.Where(language => !Equals(language, sourceLanguage)).Distinct().ToArray();
			return reference?.Project != null
				? _projectsProvider.CreateNewProject(name, sourceLanguage, targets, reference.Project, location)
				: _projectsProvider.CreateNewProject(name, sourceLanguage, targets, reference?.Template, location);
		}

		/// <summary>
		/// Gives the project the name, folder, source language and target languages the page holds: directions to
		/// languages no longer picked go, those to newly picked ones are added.
		/// </summary>
		public void Update(IProject project, string name, string location, Language sourceLanguage, IEnumerable<Language> targetLanguages)
		{
			if (!string.IsNullOrWhiteSpace(name) && project.Name != name.Trim())
			{
				project.ChangeProjectName(name.Trim());
			}
			if (!string.IsNullOrWhiteSpace(location))
			{
				project.LocalDataFolder = location.Trim();
			}
			if (sourceLanguage != null && !Equals(project.SourceLanguage, sourceLanguage))
			{
				project.SourceLanguage = sourceLanguage;
			}

			var targets = targetLanguages.Where(language => !Equals(language, project.SourceLanguage)).Distinct().ToList();
			foreach (var language in project.TargetLanguages.Where(language => !targets.Contains(language)).ToList())
			{
				project.RemoveLanguageDirection(project.GetLanguageDirection(project.SourceLanguage, language));
			}
			foreach (var language in targets.Where(language => !project.TargetLanguages.Contains(language)))
			{
				project.AddLanguageDirection(project.SourceLanguage, language);
			}
		}
	}
}
