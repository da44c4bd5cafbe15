using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI
{
	/// <summary>
	/// The options page for namespace settings.
	/// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_NamespaceSettings", Name = "NamespaceSettings_Name", Description = "NamespaceSettings_Description", HelpTopic = "TRNamespaces")]
	public class TorbeTraNamespaceOptionsPage : XmlParserNamespaceOptionsPage
	{
		/// <summary>
		/// No doc comment here; this builds the namespace settings the page edits, starting from
		/// the TorbeTra defaults.
		/// </summary>
		protected override XmlParserNamespaceSettings CreateAndInitializeSettings()
		{
			// The TorbeTra namespace subclass defines which defaults appear before any saved values
			// are applied.
			var settings = new TorbeTraNamespaceSettings();
			// Only makes sense to initialize settings from bundle if we have both a valid 
			// bundle *and* a valid FileTypeComponentId. Otherwise we'll just initialize 
			// the settings to a default configuration.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				// Saved values replace defaults only when both the bundle and the id exist.
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			// With no saved configuration the caller receives defaults only.
			return settings;
		}
	}
}
