/*
 * Defines a settings category for a single language direction and fills it with child categories
 * when it is initialised. LanguageDirectionSettingsPageCategoryInfo is the metadata. It has a
 * fixed id, a name, description and icon taken from resources, and the category type to create. On
 * init, the category binds its site to the language direction's settings. It then looks up four
 * child categories' metadata by string id in the plugin registry and wraps each with the same
 * language direction. The children are added in this order: translation memory, auto-suggest
 * dictionaries, fuzzy match repair, verification.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.Platform.Interfaces.Settings;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Common;
// ReSharper disable LocalizableElement

// ReSharper disable once CheckNamespace
namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	internal class LanguageDirectionSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
	{
		public string Id => "LanguageDirection_Category";

		public string Name { get; set; } = StringResources.AutoSuggestDictionariesSettings_Category;

		public string Description { get; set; } =
			StringResources.AutoSuggestDictionariesSettings_Category_Description;

		public Icon Icon { get; set; } = ImageResources.Book_Blue;

		/// <summary>
		/// The settings framework can instantiate this type to build the category these metadata
		/// describe.
		/// </summary>
		public Type SettingsPageCategoryType => typeof(LanguageDirectionSettingsPageCategory);

		/// <summary>
		/// These four members return empty strings rather than null, and IsRoot is false.
		/// </summary>
		public string ParentSettingsPageCategoryId => string.Empty;
		public string HelpTopic => string.Empty;
		public string InsertBefore => string.Empty;
		public string InsertAfter => string.Empty;

		public bool IsRoot => false;
	}

	internal class LanguageDirectionSettingsPageCategory : AbstractProjectConfigurationSettingsCategory
	{
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			base.OnInit(site);
			// With a project the child pages use Default mode, and without one they use Advanced
			// mode, so the mode is fixed here before any child is added.
			ChildExtensionModes = Project != null ? ProjectConfigurationMode.Default : ProjectConfigurationMode.Advanced;
			// The site is bound to this language direction's settings object, so the category
			// reads and writes that direction's values.
			Site.DataSource = LanguageDirection.Settings;
			// Each child is found by a literal id string, which must match the Id its own metadata
			// declares.
			var registry = StudioPluginManager.Resolve<ISettingsPageCategoryRegistry>();
			var translationMemoryCategoryMetaInfo = registry.GetSettingsPageMetadataById(
				"TranslationMemorySettings_Category");
			// The reference pairs the looked-up metadata with this category's LanguageDirection,
			// so the child is tied to the same direction as its parent.
			var translationMemoryCategoryReference =
				new ProjectConfigurationSettingsPageCategoryReference(
					translationMemoryCategoryMetaInfo,
					LanguageDirection);
			// Children are added in call order, so moving these blocks changes the order in which
			// they are added.
			AddSettingsPageCategory(translationMemoryCategoryReference);

			var autoSuggestionDictionaryCategoryMetaInfo = registry.GetSettingsPageMetadataById(
				"AutoSuggestionDictionariesSettings_Category");
			var autoSuggestionDictionaryCategoryReference =
				new ProjectConfigurationSettingsPageCategoryReference(
					autoSuggestionDictionaryCategoryMetaInfo,
					LanguageDirection);
			AddSettingsPageCategory(autoSuggestionDictionaryCategoryReference);

			var fuzzyMatchRepairCategoryMetaInfo = registry.GetSettingsPageMetadataById(
				"FuzzyMatchRepairSettingsCategory");
			var fuzzyMatchRepairCategoryReference =
				new ProjectConfigurationSettingsPageCategoryReference(
					fuzzyMatchRepairCategoryMetaInfo,
					LanguageDirection);
			AddSettingsPageCategory(fuzzyMatchRepairCategoryReference);

			var verificationCategoryMetaInfo = registry.GetSettingsPageMetadataById(
				"VerificationLanguageDirectionSettingsCategory");
			var verificationCategoryReference =
				new ProjectConfigurationSettingsPageCategoryReference(
					verificationCategoryMetaInfo,
					LanguageDirection);
			AddSettingsPageCategory(verificationCategoryReference);
		}
	}
}
