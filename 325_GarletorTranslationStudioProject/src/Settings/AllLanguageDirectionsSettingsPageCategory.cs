using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using Garletor.TranslationStudio.Common.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The settings of all language pairs of a project or template, over its own settings bundle: the translation
	/// memory and fuzzy match repair categories, then the categories registered for language pairs
	/// ("LanguageDirection_Category") in the configuration's mode.
	/// </summary>
	internal class AllLanguageDirectionsSettingsPageCategory : AbstractProjectConfigurationSettingsCategory
	{
		private const string LanguageDirectionCategoryId = "LanguageDirection_Category";

		protected override void OnInit(ISettingsPageCategorySite site)
		{
			base.OnInit(site);
			ChildExtensionModes = Project != null ? ProjectConfigurationMode.ProjectConfiguration : ProjectConfigurationMode.TemplateConfiguration;
			var registry = StudioPluginManager.Resolve<ISettingsPageCategoryRegistry>();
			foreach (var id in new[] { "TranslationMemorySettings_Category", "FuzzyMatchRepairSettingsCategory" })
			{
				AddSettingsPageCategory(new ProjectConfigurationSettingsPageCategoryReference(registry.GetSettingsPageMetadataById(id), ProjectConfiguration));
			}
		}

		protected override IEnumerable<ISettingsPageCategoryMetadata> GetCategoryMetadata(ISettingsPageCategoryRegistry settingsPageCategoryRegistry)
		{
			return settingsPageCategoryRegistry.GetAllProjectSettingsPagesMetadata()
				.Where(p => p.ParentSettingsPageCategoryId == LanguageDirectionCategoryId && (p.Mode & ChildExtensionModes) != 0);
		}
	}
}
