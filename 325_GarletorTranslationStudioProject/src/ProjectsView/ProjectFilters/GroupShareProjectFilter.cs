/*
 * A project-type filter that keeps only projects whose ProjectType is Gs2. SaveFilter stores Id
 * under SettingId.
 */
using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
    internal class GroupShareProjectFilter : AbstractProjectFilter
	{
		private ISettingsGroup _settingsGroup;

		public GroupShareProjectFilter(ISettingsGroup settingsGroup) : base("GroupShareProjectFilter", "ProjectTypeFilter")
		{
			_settingsGroup = settingsGroup;
		}

		public override string Description
		{
			get { return StringResources.ProjectFiltersControl_GroupShareProjects; }
		}

		public override void SaveFilter()
		{
			_settingsGroup.GetSetting<string>(SettingId).Value = Id;
		}

		public override bool ShouldDisplay(IProject project)
		{
			// For a null project the left side is null, which never equals Gs2, so the result is
			// false.
			return project?.ProjectType == ProjectType.Gs2;
		}
	}
}
