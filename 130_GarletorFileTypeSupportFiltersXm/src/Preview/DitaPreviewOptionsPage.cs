/*
 * Hosts DitaPreviewOptionsControl to edit PreviewSettings, and after each base reset or refresh
 * calls UpdateUI so the radio buttons and path box match the settings.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Preview
{
    [FileTypeSettingsPage(Id = "Xml_2_DitaPreviewSettings",
        Name = nameof(PluginResources.Dita_2_PreviewSettings_Name),
        Description = nameof(PluginResources.Dita_2_PreviewSettings_Description),
        HelpTopic = "Generic_XML_Preview_Options")]
    public class DitaPreviewOptionsPage : AbstractFileTypeSettingsPage<DitaPreviewOptionsControl, PreviewSettings>
    {
	    public override void ResetToDefaults()
	    {
		    base.ResetToDefaults();
		    Control.UpdateUI();
	    }

	    public override void Refresh()
	    {
		    base.Refresh();
		    // Called after base.Refresh so the control reads the refreshed settings.
		    Control.UpdateUI();
	    }
    }
}
