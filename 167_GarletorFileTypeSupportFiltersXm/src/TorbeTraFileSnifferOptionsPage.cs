using System.Windows.Forms;
using Garletor.FileTypeSupport.Native.Xml.WinUI;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.AdministrationUI;
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI
{
	/// <summary>
	/// The FileSniffer options page for TorbeTra
	/// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_FileSnifferSettings", Name = "FileSnifferSettings_Name", Description = "FileSnifferSettings_Description", HelpTopic = "XML_File_Detection")]
	public class TorbeTraFileSnifferOptionsPage : Garletor.FileTypeSupport.Native.Xml.WinUI.FileSnifferOptionsPage
	{
		/// <summary>
		/// Creates and initializes a <see cref="TorbeTraFileSnifferSettings"/> object.
		/// </summary>
		/// <returns></returns>
		protected override XmlFileSnifferSettings CreateAndInitializeSettings()
		{
			// The TorbeTra sniffer settings supply the detection defaults shown when no saved
			// configuration exists.
			var settings = new TorbeTraFileSnifferSettings();
			// Only makes see to initialize the settings from the bundle if we have both a valid
			// bundle *and* a valid ComponentId. Othewise we'll just initiaize the settings to a
			// default configuration.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				// Loading is skipped unless both the bundle and the configuration id are present,
				// because the populate call needs both to find the saved values.
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			// Returned as the base sniffer settings type so the shared detection page can bind it.
			return settings;
		}
	}
}
