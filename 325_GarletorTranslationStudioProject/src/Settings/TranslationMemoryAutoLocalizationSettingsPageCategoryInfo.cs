using System;
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// Metadata only. SettingsPageCategoryType names the page class to create, so this class does
	/// no UI work. With no parent and IsRoot false, placement falls to the host's default.
	/// </summary>
	internal class TranslationMemoryAutoLocalizationSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
	{
		/// <summary>
		/// Fixed key for this category; the string must stay stable, because other categories point
		/// at it through their parent or insert-before and insert-after ids, and renaming it would
		/// detach them.
		/// </summary>
		public string Id => "TranslationMemorySettings_AutoLocalization_Category";

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name { get; set; } = StringResources.TranslationMemorySettings_AutoLocalization_Category;

		/// <summary>
		/// Gets the description.
		/// </summary>
		public string Description { get; set; } =
			StringResources.TranslationMemorySettings_AutoLocalization_Category_Description;

		/// <summary>
		/// Gets the icon.
		/// </summary>
		public Icon Icon { get; set; } = ImageResources.gear_preferences_icon;

		/// <summary>
		/// Gets the type of the settings page category.
		/// </summary>
		/// <value>
		/// The type of the settings page category.
		/// </value>
		public Type SettingsPageCategoryType => typeof(TranslationMemoryAutoLocalizationSettingsPageCategory);

		/// <summary>
		/// Gets the parent settings page category id.
		/// </summary>
		/// <remarks>
		/// This can be String.Empty or null if there is no parent category.
		/// </remarks>
		public string ParentSettingsPageCategoryId => string.Empty;

		/// <summary>
		/// Gets the help topic for this Settings Page Category.
		/// </summary>
		public string HelpTopic => string.Empty;

		/// <summary>
		/// Gets the panel where the settings page will be inserted.
		/// This value is the Category Page Id.
		/// </summary>
		public string InsertBefore => string.Empty;

		/// <summary>
		/// Gets the panel where the settings page will be inserted.
		/// This value is the Category Page Id.
		/// </summary>
		public string InsertAfter => string.Empty;

		/// <summary>
		/// Gets whether this category is a new root category.
		/// </summary>
		public bool IsRoot => false;
	}
}
