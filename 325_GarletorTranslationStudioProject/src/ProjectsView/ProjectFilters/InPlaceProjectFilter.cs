/*
 * A project-type filter that keeps only in-place projects. SaveFilter stores Id under SettingId.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.ProjectApi;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters
{
	internal class InPlaceProjectFilter : AbstractProjectFilter
	{
		private ISettingsGroup _settingsGroup;

		public InPlaceProjectFilter(ISettingsGroup settingsGroup) : base("InPlaceProjectFilter", "ProjectTypeFilter")
		{
			_settingsGroup = settingsGroup;
		}

		public override string Description
		{
			get { return StringResources.ProjectFiltersControl_AdHocProjects; }
		}

		public override void SaveFilter()
		{
			_settingsGroup.GetSetting<string>(SettingId).Value = Id;
		}

		public override bool ShouldDisplay(IProject project)
		{
			// Comparing with true turns the null from a null project into false.
			return project?.IsInPlace == true;
		}
	}
}
