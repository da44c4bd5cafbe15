/*
 * A due-date filter that keeps active projects due before seven days from the current moment,
 * overdue ones included. SaveFilter stores this filter's Id in the string setting named by
 * SettingId.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.ProjectApi;
using System;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
	internal class DueDateWithinOneWeekFilter : AbstractProjectFilter
	{
		private ISettingsGroup _settingsGroup;

		public DueDateWithinOneWeekFilter(ISettingsGroup settingsGroup) : base("DueDateWithinOneWeekFilter", "ProjectDueDateFilter")
		{
			_settingsGroup = settingsGroup;
		}

		public override String Description
		{
			get { return StringResources.ProjectFiltersControl_DueWithinOneWeek; }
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

			// AddDays(7) keeps the time of day. A project due in 6 days passes, one due in 8 days
			// fails, and a past due date also passes.
			return project.Status == ProjectStatus.Active && project.DueDate < now.AddDays(7);
		}
	}
}
