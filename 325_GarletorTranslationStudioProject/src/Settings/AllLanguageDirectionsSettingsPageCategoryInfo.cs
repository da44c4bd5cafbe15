using System;
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// Metadata of the category of settings shared by all language pairs, which the language directions category
	/// adds (as "AllLanguages_Category") before the categories of each pair.
	/// </summary>
	internal class AllLanguageDirectionsSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
	{
		public string Id => "LanguageDirection_Category_All";

		public string Name { get; set; } = StringResources.LanguageDirection_Category_All;

		public string Description { get; set; } = StringResources.LanguageDirection_Category_All_Description;

		public Icon Icon { get; set; } = ImageResources.LanguageDirections_Category;

		public Type SettingsPageCategoryType => typeof(AllLanguageDirectionsSettingsPageCategory);

		public string ParentSettingsPageCategoryId => string.Empty;
		public string HelpTopic => string.Empty;
		public string InsertBefore => string.Empty;
		public string InsertAfter => string.Empty;

		public bool IsRoot => false;
	}
}
