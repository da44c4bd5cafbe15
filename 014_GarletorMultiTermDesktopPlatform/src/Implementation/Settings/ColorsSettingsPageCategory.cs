/*
 * An empty settings page category whose attribute gives its id, resource keys, non-lazy
 * initialization and placement before the keyboard shortcut category.
 */
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
	[UserSettingsPageCategory(
		Id = "General.ColorsSettingsPageCategory",
		Name = "Colors_Category",
		Description = "Colors_Category_Description",
		Icon = "Colors_Icon",
		LazyInit = false,
		InsertBefore = "General.KeyboardShortcutSettingsPageCategory")]
	public class ColorsSettingsPageCategory : AbstractSettingsPageCategory
	{
	}
}
