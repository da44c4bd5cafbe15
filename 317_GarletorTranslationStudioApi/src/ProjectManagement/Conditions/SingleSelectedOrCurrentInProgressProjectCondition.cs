using System;
using Garletor.ProjectApi;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
	/// <summary>
	/// Condition that makes sure that either there is only one project selected or 
	/// the active project view is in focus and is not In Preparation or Completed
	/// </summary>
	public class SingleSelectedOrCurrentInProgressProjectCondition : SingleSelectedOrCurrentProjectCondition
	{
		/// <summary>
		/// Read-only property for getting the only selected project
		/// </summary>
		public IProject Project
		{
			// Returns null unless exactly one project is present, for example Length 2 gives null.
			get { return Projects.Length == 1 ? Projects[0] : null; }
		}

		/// <summary>
		/// This must contain only one project selected and its status must be In Progress
		/// </summary>
		protected override bool AreProjectsSupported(IProject[] projects)
		{
			// The length test comes first so projects[0] is never read from an empty array;
			// disabled in-progress projects are rejected.
			return projects.Length == 1 && projects[0].Status == ProjectStatus.InProgress && !projects[0].IsProjectDisabled;
		}
	}
}
