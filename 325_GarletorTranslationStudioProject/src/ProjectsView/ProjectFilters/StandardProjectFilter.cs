/*
 * A project-type filter that keeps projects that are not cloud or LC, not in place and not Gs2.
 * SaveFilter stores Id under SettingId.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.ProjectApi;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
	internal class StandardProjectFilter : AbstractProjectFilter
	{
		private ISettingsGroup _settingsGroup;

		public StandardProjectFilter(ISettingsGroup settingsGroup) : base("StandardProjectFilter", "ProjectTypeFilter")
		{
			_settingsGroup = settingsGroup;
		}

		public override string Description
		{
			get { return StringResources.ProjectFiltersControl_StandardProjects; }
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

			var isCloud = project.IsLCProject || project.IsCloudBased;
			// A local, non-in-place, non-Gs2 project is shown. A project with IsCloudBased,
			// IsInPlace or type Gs2 set is hidden.
			return !isCloud && !project.IsInPlace && project.ProjectType != ProjectType.Gs2;
		}
	}
}
