using System;

namespace Garletor.TranslationStudio.ProjectManagement.Events
{
	/// <summary>
	/// Published when a project's settings dialog closes, saved or canceled, with the project's id, so that views
	/// showing the project read it again.
	/// </summary>
	public class ProjectSettingsClosedEvent
	{
		public ProjectSettingsClosedEvent(Guid projectId)
		{
			ProjectId = projectId;
		}

		public Guid ProjectId { get; }
	}
}
