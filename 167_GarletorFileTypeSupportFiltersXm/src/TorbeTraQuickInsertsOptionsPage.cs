using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI
{
	/// <summary>
	/// <see cref="XmlQuickTagsSettingsPage"/> implementation for our TorbeTra filter
	/// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_QuickInsertsSettings", Name = "QuickInsertsSettings_Name", Description = "QuickInsertsSettings_Description", HelpTopic = "QuickInsert")]
	public sealed class TorbeTraQuickInsertsOptionsPage : XmlQuickTagsSettingsPage
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TorbeTraQuickInsertsOptionsPage"/> class.
		/// </summary>
		public TorbeTraQuickInsertsOptionsPage()
			: base()
		{
			// The quick inserts page needs parser settings as well as its own settings; this page
			// always uses a fresh TorbeTra parser settings object with defaults, never values from
			// the bundle.
			_parserSettings = new TorbeTraParserSettings();
		}

		#endregion

		#region FileTypeSettingsPage implementation

		/// <summary>
		/// Creates and initializes a new instance of the TorbeTraQuickInsertSettings.
		/// </summary>
		/// <returns>The instance created and populated with data from the <see cref="FileTypeSettingsPage.SettingsBundle"/></returns>
		protected override QuickInsertsSettings CreateAndInitializeSettings()
		{
			// The TorbeTra quick inserts subclass provides the default insert list when nothing is
			// saved.
			var settings = new TorbeTraQuickInsertsSettings();
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				// Saved quick inserts replace defaults only when both the bundle and the
				// configuration id are available.
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			// Returned through the base QuickInsertsSettings type for the shared page.
			return settings;
		}

		#endregion
	}
}
