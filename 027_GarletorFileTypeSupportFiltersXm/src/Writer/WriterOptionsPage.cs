/*
 * Registers a file-type settings page that pairs the XML writer settings with their options
 * control, and redraws the control after the settings are reset or reloaded.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;


namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Writer
{
	[FileTypeSettingsPage(Id = "Xml_2_WriterSettings", Name = "Xml_2_WriterSettings_Name", Description = "Xml_2_WriterSettings_Description", HelpTopic = "Generic_XML_Writer_Settings")]
	public class WriterOptionsPage : AbstractFileTypeSettingsPage<WriterOptionsControl, XmlWriterSettings>
	{
		public override void ResetToDefaults()
		{
			// The base call runs first so that UpdateUI shows the settings as they are after the
			// reset.
			base.ResetToDefaults();
			Control.UpdateUI();
		}

		public override void Refresh()
		{
			base.Refresh();
			Control.UpdateUI();
		}
	}
}
