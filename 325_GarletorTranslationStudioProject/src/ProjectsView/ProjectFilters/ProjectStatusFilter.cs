/*
 * A status filter made for one ProjectStatus value, whose enum name becomes the filter identity.
 * Description knows only Active and Completed. ShouldDisplay also hides cloud-based projects.
 * SaveFilter stores Id under SettingId.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.ProjectApi;
using System;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
	internal class ProjectStatusFilter : AbstractProjectFilter
	{
		private readonly ProjectStatus _status;
		private ISettingsGroup _settingsGroup;

		/// <summary>
		/// ProjectStatus.Active gives the identity "Active".
		/// </summary>
		public ProjectStatusFilter(ProjectStatus status, ISettingsGroup settingsGroup) : base(status.ToString(), "ProjectStatusFilter")
		{
			_status = status;
			_settingsGroup = settingsGroup;
		}

		public override String Description
		{
			get
			{
				switch (_status)
				{
					case ProjectStatus.Active: return StringResources.ProjectFiltersControl_ActiveProjects;
					case ProjectStatus.Completed: return StringResources.ProjectFiltersControl_CompletedProjects;
					default:
						// Any other status value throws as soon as Description is read. The filter
						// can still be constructed with it.
						throw new ArgumentException("Unexpected ProjectStatus value: " + _status);
				}
			}
		}

		public override void SaveFilter()
		{
			_settingsGroup.GetSetting<string>(SettingId).Value = Id;
		}

		public override bool ShouldDisplay(IProject project)
		{
			if (project == null)
			{
				return false;
			}

			// A cloud-based project is hidden even when its status matches.
			return project.Status == _status && !project.IsCloudBased;
		}
	}
}
