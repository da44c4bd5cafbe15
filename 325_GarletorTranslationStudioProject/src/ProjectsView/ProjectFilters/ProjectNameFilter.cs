/*
 * Keeps projects whose name contains a given text, ignoring case under the current culture. It
 * cannot be saved.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using System;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
	internal class ProjectNameFilter : AbstractProjectFilter
	{
		readonly string _projectName;

		public ProjectNameFilter(string projectName) : base("projectNameFilter", "")
		{
			_projectName = projectName;
		}

		public override string Description => StringResources.ProjectFiltersControl_ProjectNameFilter;

		public override void SaveFilter()
		{
			throw new NotSupportedException();
		}

		public override bool ShouldDisplay(IProject project)
		{
			if (project == null)
			{
				return false;
			}

			// "demo" matches "Big Demo Project". An empty search text matches at index 0, so every
			// named project passes.
			return !(project.Name.IndexOf(_projectName, StringComparison.CurrentCultureIgnoreCase) == -1);
		}
	}
}
