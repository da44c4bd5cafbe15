/*
 * Three contracts, each pairing a check with an action over a list of projects: completing
 * projects, creating a project template, and opening project settings. Each Can method reports
 * whether the matching action applies to that list.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Helpers.Interfaces
{
	public interface ICompleteProjectExecuter
	{
		bool CanCompleteProject(IList<IProject> projects);
		void CompleteProject(IList<IProject> projects);
	}

	public interface ICreateProjectTemplateExecuter
	{
		bool CanCreateProjectTemplate(IList<IProject> projects);
		void CreateProjectTemplate(IList<IProject> projects);
	}

	public interface IOpenProjectSettingsExecuter
	{
		bool CanOpenProjectSettings(IList<IProject> projects);
		void OpenProjectSettings(IList<IProject> projects);
	}
}
