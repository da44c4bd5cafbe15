/*
 * Adds a root options category placed after the keyboard-shortcut category. The metadata class
 * names StartSettingsPageCategory by type. That category's OnInit then registers StartSettingsPage
 * by reference, with its id, title, description and help topic.
 */
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.UI.Start.Settings
{
	internal class StartSettingsPageCategoryInfo : Garletor.Platform.Interfaces.Settings.ISettingsPageCategoryMetadata
	{
		/// <summary>
		/// Other categories position themselves relative to this id string, just as InsertAfter
		/// below uses another category's id.
		/// </summary>
		public string Id { get { return "General.StartSettingsPageCategory"; } }
		public string Name { get; set; } = StringResources.StartSettings_Category;
		public string ParentSettingsPageCategoryId { get { return string.Empty; } }
		public string Description { get; set; } = StringResources.StartSettings_Category_Description;
		public string HelpTopic { get { return string.Empty; } }
		public System.Drawing.Icon Icon { get; set; } = ImageResources.StartSettings_Icon;
		/// <summary>
		/// With no InsertBefore, the position depends only on InsertAfter.
		/// </summary>
		public string InsertBefore { get { return null; } }
		public string InsertAfter { get { return "General.KeyboardShortcutSettingsPageCategory"; } }
		public System.Type SettingsPageCategoryType { get { return typeof(StartSettingsPageCategory); } }
		public bool IsRoot { get { return true; } }
	}

	public class StartSettingsPageCategory : AbstractSettingsPageCategory
	{
		public StartSettingsPageCategory()
		{
		}

		protected override void OnInit(ISettingsPageCategorySite site)
		{
			// The page is registered as a reference instead of an instance, so the page object is
			// created from its type when needed.
			base.AddSettingsPage(new SettingsPageReference<StartSettingsPage>(
				"General.StartSettingsPage",
				StringResources.StartSettings_General,
				StringResources.StartSettings_General_Description,
				"Options_Start"));
		}
	}
}
