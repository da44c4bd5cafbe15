/*
 * Adds five settings pages (startup, connection, user interface, search and history) to one
 * Options category when the Options window initialises it. OnInit calls the base first, then wraps
 * each page type in a SettingsPageReference that carries an id string, a display name, a
 * description and a help id. The page classes are named only by type here and are not built in
 * this file.
 */
using Garletor.MultiTerm.Desktop.Platform.Settings;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Studio.Editor.Settings
{
	/// <summary>
	/// This settings category provides the General sub-category for the Options window.
	/// </summary>
	[UserSettingsPageCategory(
	Id = "Editor_GeneralSettingsPageCategory", 
	Name = "Editor_GeneralSettingsPageCategory_Name",
	Description = "Editor_GeneralSettingsPageCategory_Description",
	Icon = "MultiTerm_Icon")]
	class GeneralSettingsCategory : AbstractSettingsPageCategory
	{
		#region Help Id constants
		/// <summary>
		/// One help id per registered page, passed as the last argument of that page's
		/// SettingsPageReference; the history id uses a shorter prefix than the other four.
		/// </summary>
		private const string HELP_ID_STARTUP = "Options_MultiTermStudio_Startup";
        private const string HELP_ID_CONNECTION = "Options_MultiTermStudio_Connection";
        private const string HELP_ID_UI = "Options_MultiTermStudio_UserInterface";
        private const string HELP_ID_SEARCH = "Options_MultiTermStudio_Search";
        private const string HELP_ID_HISTORY = "Options_MultiTerm_History";
		#endregion

		#region ISettingsPageCategory implementation
		/// <summary>
		/// Called when the settings properties dialog is initialized. This is where
		/// we add our settings pages.
		/// </summary>
		protected override void OnInit(Desktop.Platform.Settings.ISettingsPageCategorySite site)
		{
			// The base class gets the site before any AddSettingsPage call.
			base.OnInit (site);
			// Unlike the other four pages, the Startup page's display name is the literal
			// "General" rather than a ResourceLibrary lookup; only its description comes from
			// resources.
			this.AddSettingsPage(
				new SettingsPageReference<StartupSettingsPage>("MultiTerm.Studio.EditorSettingsGeneralStartup", "General", ResourceLibrary.GetString("Settings_Startup_Description"), HELP_ID_STARTUP));
            // ConnectionSettingsPage creates and initialises a TermbaseConnector in GetControl
            // when the termbase service has none, so opening this page can set the shared
            // connector.
            this.AddSettingsPage(
                new SettingsPageReference<ConnectionSettingsPage>("MultiTerm.Studio.EditorSettingsGeneralConnection", ResourceLibrary.GetString("Settings_Connection_Name"), ResourceLibrary.GetString("Settings_Connection_Description"), HELP_ID_CONNECTION));
            this.AddSettingsPage(
                new SettingsPageReference<UserInterfaceSettingsPage>("MultiTerm.Studio.EditorSettingsGeneralUserInterface", ResourceLibrary.GetString("Settings_UserInterface_Name"), ResourceLibrary.GetString("Settings_UserInterface_Description"), HELP_ID_UI));
            this.AddSettingsPage(
                new SettingsPageReference<SearchSettingsPage>("MultiTerm.Studio.EditorSettingsGeneralSearch", ResourceLibrary.GetString("Settings_Search_Name"), ResourceLibrary.GetString("Settings_Search_Description"), HELP_ID_SEARCH));
            this.AddSettingsPage(
                new SettingsPageReference<HistorySettingsPage>("MultiTerm.Studio.EditorSettingsGeneralHistory", ResourceLibrary.GetString("Settings_History_Name"), ResourceLibrary.GetString("Settings_History_Description"), HELP_ID_HISTORY));
        }
        #endregion

    }
}
