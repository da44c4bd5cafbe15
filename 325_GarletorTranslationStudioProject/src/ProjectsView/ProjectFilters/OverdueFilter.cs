/*
 * A due-date filter that keeps active projects whose due date has already passed. SaveFilter
 * stores Id under SettingId.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.ProjectApi;
using System;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
	internal class OverdueFilter : AbstractProjectFilter
	{
		private ISettingsGroup _settingsGroup;

		public OverdueFilter(ISettingsGroup settingsGroup) : base("OverdueFilter", "ProjectDueDateFilter")
		{ 
			_settingsGroup = settingsGroup;
		}

		public override String Description
		{
			get { return StringResources.ProjectFiltersControl_Overdue; }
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

			// The comparison is strict and includes the time of day, so a project due at this
			// exact moment is not yet overdue. Projects that are not Active never pass.
			return project.Status == ProjectStatus.Active && project.DueDate < DateTime.Now;
		}
	}
}
