using System.Windows.Forms;
using Garletor.FileTypeSupport.Native.Xml.WinUI;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI
{
	/// <summary>
	/// The options page for the TorbeTra writer settings
	/// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_WriterSettings", Name = "WriterSettings_Name", Description = "WriterSettings_Description", HelpTopic = "Generic_XML_Writer_Settings")]
	public class TorbeTraWriterOptionsPage : WriterOptionsPage
	{
		/// <summary>
		/// Creates and initializes a <see cref="TorbeTraWriterSettings"/> object.
		/// </summary>
		/// <returns></returns>
		protected override XmlWriterSettings CreateAndInitializeSettings()
		{
			// The TorbeTra writer subclass supplies the default output options for this file type.
			var settings = new TorbeTraWriterSettings();
			// Only makes sense to initialize settings from bundle if we have both a valid 
			// bundle *and* a valid FileTypeComponentId. Otherwise we'll just initialize 
			// the settings to a default configuration.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				// Saved writer values override defaults only when both the bundle and the id
				// exist.
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			// Returned as the base XmlWriterSettings type for the shared writer page.
			return settings;
		}
	}
}
