using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// Texts of a project's details as the project lists and details panes show them.
	/// </summary>
	public static class ProjectUtil
	{
		/// <summary>
		/// The project's status in words; a status that is not set reads as unknown.
		/// </summary>
		public static string FormatProjectStatus(IProject project)
		{
			switch (project.Status)
			{
				case ProjectStatus.Pending:
					return StringResources.ProjectStatus_Pending;
				case ProjectStatus.InProgress:
					return StringResources.ProjectStatus_InProgress;
				case ProjectStatus.Completed:
					return StringResources.ProjectStatus_Completed;
				case ProjectStatus.Archived:
					return StringResources.ProjectStatus_Archived;
				default:
					return StringResources.Unknown;
			}
		}
	}
}
