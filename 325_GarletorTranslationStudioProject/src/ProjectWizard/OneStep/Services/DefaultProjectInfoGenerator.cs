using System;
using System.IO;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
	/// <summary>
	/// The name a new project starts with: "New Project", numbered on until the projects provider has no project of
	/// that name and no folder of that name stands in the location.
	/// </summary>
	public class DefaultProjectInfoGenerator
	{
		private readonly IProjectsProvider _projectsProvider;

		public DefaultProjectInfoGenerator(IProjectsProvider projectsProvider)
		{
			_projectsProvider = projectsProvider;
		}

		public string GenerateProjectName(string parentFolder)
		{
			var name = StringResources.OneStep_DefaultProjectName;
			for (var i = 2; IsTaken(name, parentFolder); i++)
			{
				name = string.Format(StringResources.OneStep_DefaultProjectNameNumbered, StringResources.OneStep_DefaultProjectName, i);
			}
			return name;
		}

		private bool IsTaken(string name, string parentFolder)
		{
			return _projectsProvider.GetProject(name) != null
				|| (!string.IsNullOrEmpty(parentFolder) && Directory.Exists(Path.Combine(parentFolder, name)));
		}
	}
}
