using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.WinUI;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI
{
	/// <summary>
	/// <see cref="FileTypeSettingsPage"/> for the embedded content regular expressions.
	/// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_EmbeddedContentSettings", Name = "EmbeddedContentSettings_Name", Description = "EmbeddedContent_Description", HelpTopic = "Embedded_Regex_Content")]
	public class TorbeTraEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
	{
		/// <summary>
		/// Creates and initializes a new instance of the <see cref="EmbeddedContentRegexSettings"/>.
		/// </summary>
		/// <returns>The instance created and populated with data from the <see cref="FileTypeSettingsPage.SettingsBundle"/></returns>
		protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
		{
			// The TorbeTra-specific subclass is created so that its own defaults, rather than the
			// base regex settings, are what the page shows when nothing is loaded.
			var settings = new TorbeTraEmbeddedContentProcessorSettings();
			if (SettingsBundle != null)
			{
				// Unlike the other pages, only the bundle is checked here, so a null
				// FileTypeConfigurationId is passed straight through to the populate call.
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			// When no bundle is present the page works on the constructor defaults.
			return settings;
		}
	}
}
