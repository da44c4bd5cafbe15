/*
 * Declares the colors category for user settings pages, set to initialise eagerly and placed
 * before the keyboard shortcut category.
 */
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
	[UserSettingsPageCategory(
		Id = "General.ColorsSettingsPageCategory",
		Name = "Colors_Category",
		Description = "Colors_Category_Description",
		Icon = "Colors_Icon",
		LazyInit = false,
		InsertBefore = "General.KeyboardShortcutSettingsPageCategory"
	)]
	public class ColorsSettingsPageCategory : AbstractSettingsPageCategory
	{
	}
}
