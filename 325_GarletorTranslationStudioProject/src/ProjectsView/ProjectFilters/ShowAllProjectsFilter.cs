/*
 * A filter that lets every project through. The caller supplies the setting id, which the other
 * filters shown here fix in their base call. SaveFilter stores this filter's Id under that
 * setting.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.ProjectApi;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
	internal class ShowAllProjectsFilter : AbstractProjectFilter
	{
		private ISettingsGroup _settingsGroup;

		public ShowAllProjectsFilter(ISettingsGroup settingsGroup, string settingId) : base("", settingId)
		{
      _settingsGroup = settingsGroup;
		}
		
    public override string Description => StringResources.ProjectFiltersControl_ShowAllProjects;

    public override void SaveFilter()
		{
			_settingsGroup.GetSetting<string>(SettingId).Value = Id;
		}

		public override bool ShouldDisplay(IProject project)
		{
			// True even for a null project.
			return true;
		}
	}
}
