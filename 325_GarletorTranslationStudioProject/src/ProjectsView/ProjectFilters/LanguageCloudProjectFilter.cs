/*
 * A project-type filter that keeps cloud-based or LC projects. SaveFilter stores Id under
 * SettingId.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.ProjectApi;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
	internal class LanguageCloudProjectFilter : AbstractProjectFilter
	{
		private ISettingsGroup _settingsGroup;

		public LanguageCloudProjectFilter(ISettingsGroup settingsGroup) : base("LanguageCloudProjectFilter", "ProjectTypeFilter")
		{
			_settingsGroup = settingsGroup;
		}

		public override string Description
		{
			get { return StringResources.ProjectFiltersControl_LanguageCloudProjects; }
		}

		public override void SaveFilter()
		{
			_settingsGroup.GetSetting<string>(SettingId).Value = Id;
		}

		public override bool ShouldDisplay(IProject project)
		{
			// Either flag is enough. This is the same pair StandardProjectFilter treats as cloud
			// and excludes.
			return project != null && (project.IsCloudBased || project.IsLCProject);
		}
	}
}
