/*
 * Declares the store behind a project template, extending the project configuration repository
 * with the template's guid, description and file path, plus an IsInitialized flag. Load has a
 * short overload and a long one that also takes a description, settings bundle guid, user and
 * whether to use the default filter configuration.
 */
using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
	public interface IProjectTemplateRepository : IProjectConfigurationRepository
	{
		bool IsInitialized { get; }		
		Guid ProjectTemplateGuid { get; }
		string Description { get; set; }
		string ProjectTemplateFilePath { get; set; }
		
		void Load(string projectTemplateFilePath, string localDataFolder);
		void Load(string projectTemplateFilePath, string localDataFolder, string description, Guid settingsBundleGuid, IUser user, bool useDefaultFilterConfiguration);
		/// <summary>
		/// Takes both the project and its configuration repository as the source of the update.
		/// </summary>
		void UpdateFromProject(IProject project, IProjectConfigurationRepository projectConfigurationRepository);
		void UpdateCascadeItems(IRelativePathManager projectPathManager);
		void UpdateTermbasePaths(IProject project);
		void Save(string projectTemplateFilePath);
		void AssignNewGuid();
		void CopyProjectSettingsAndLanguageDirections(IProjectTemplate projectTemplate, IProject project);
	}
}
