using System;

namespace Garletor.TranslationStudio.ProjectManagement.Events
{
	/// <summary>
	/// The project settings dialog of a project has closed, saved or canceled; views showing the project read it again.
	/// </summary>
	public class ProjectSettingsClosedEvent
	{
		public ProjectSettingsClosedEvent(Guid projectId)
		{
			ProjectId = projectId;
		}

		/// <summary>
		/// The project whose settings were shown.
		/// </summary>
		public Guid ProjectId { get; }
	}
}
