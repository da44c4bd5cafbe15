/*
 * Immutable event payload pairing a project's Guid with its name, both set at construction.
 */
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Events
{
	public class ProjectPreparedEvent
	{
		public ProjectPreparedEvent(Guid projectId, string projectName)
		{
			ProjectId = projectId;
			ProjectName = projectName;
		}

		public Guid ProjectId { get; }

		public string ProjectName { get; }
	}
}
