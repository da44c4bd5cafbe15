/*
 * A project-type filter made for one origin string. That string is passed to the base, shown as
 * the description and matched against each project's ProjectOrigin. SaveFilter stores Id under
 * SettingId.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.ProjectApi;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
	internal class DynamicProjectTypeFilter : AbstractProjectFilter
	{
		readonly string _origin;
		private ISettingsGroup _settingsGroup;

		public DynamicProjectTypeFilter(string origin, ISettingsGroup settingsGroup) : base(origin, "ProjectTypeFilter")
		{
			_origin = origin;
			_settingsGroup = settingsGroup;
		}

		public override string Description => _origin;

		public override void SaveFilter()
		{
			_settingsGroup.GetSetting<string>(SettingId).Value = Id;
		}

		public override bool ShouldDisplay(IProject project)
		{
			// String equality here is ordinal and case-sensitive, so "Local" does not match
			// "local". A null project gives false.
			return project != null && project.ProjectOrigin == _origin;
		}
	}
}
