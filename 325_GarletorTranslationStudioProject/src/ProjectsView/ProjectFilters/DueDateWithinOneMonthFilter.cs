/*
 * A due-date filter that keeps active projects due before one month from the current moment,
 * overdue ones included. SaveFilter writes this filter's Id into the string setting named by
 * SettingId.
 */
using System;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.ProjectApi;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
	internal class DueDateWithinOneMonthFilter : AbstractProjectFilter
	{
		private ISettingsGroup _settingsGroup;

		public DueDateWithinOneMonthFilter(ISettingsGroup settingsGroup) : base("DueDateWithinOneMonthFilter", "ProjectDueDateFilter")
		{
			_settingsGroup = settingsGroup;
		}

		public override String Description
		{
			get { return StringResources.ProjectFiltersControl_DueWithinOneMonth; }
		}

		public override void SaveFilter()
		{
			_settingsGroup.GetSetting<string>(SettingId).Value = Id;
		}

		public override bool ShouldDisplay(IProject project)
		{
			DateTime now = DateTime.Now;

			if (project == null)
			{
				return false;
			}

			// The cutoff is recomputed on every call. A project due in 20 days passes, one due in
			// 40 days fails, and one due last week also passes.
			return project.Status == ProjectStatus.Active && project.DueDate < now.AddMonths(1); 
		}
	}
}
