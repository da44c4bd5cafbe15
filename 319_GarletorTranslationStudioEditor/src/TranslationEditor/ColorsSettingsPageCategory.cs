/*
 * Registers a root "Colors" category in the settings dialog. The metadata class supplies the
 * category's id, name, icon and position, and points at ColorsSettingsPageCategory as its type.
 * When that category is initialized, it adds a single page reference for EditorColorsSettingsPage.
 */
using System;
using System.Drawing;

using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	internal class ColorsSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
	{
		public string Name { get; set; } = StringResources.Colors_Category;

		public string Description { get; set; } = StringResources.Colors_Category_Description;

		public string Id => "General.ColorsSettingsPageCategory";

		public string ParentSettingsPageCategoryId => string.Empty;

		public string HelpTopic => string.Empty;

		public Icon Icon { get; set; } = ImageResources.Colors_Icon;

		/// <summary>
		/// The category is placed just before the keyboard shortcut category, which is referenced
		/// by its id string. InsertAfter is null, so only this constraint sets its position.
		/// </summary>
		public string InsertBefore => "General.KeyboardShortcutSettingsPageCategory";

		public string InsertAfter => null;

		public Type SettingsPageCategoryType => typeof(ColorsSettingsPageCategory);

		public bool IsRoot => true;
	}

	public class ColorsSettingsPageCategory : AbstractSettingsPageCategory
	{
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			// The page is registered before base.OnInit runs.
			AddSettingsPage(new SettingsPageReference<EditorColorsSettingsPage>("Editor_Colors_SettingsPage",
																				StringResources.Colors_Settings_Name,
																				StringResources.Colors_Settings_Description,
																				"Options_Dialog_Box_Colors"));
			base.OnInit(site);
		}
	}
}
