/*
 * Registers the TorbeTra preview options page, which binds TorbeTraPreviewControl to
 * TorbeTraPreviewSettings through the generic settings page base and redraws the control after
 * each reset or refresh.
 */
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Preview;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI.Preview
{   
    [FileTypeSettingsPage(Id = "TorbeTra_2_PreviewSettings",
        Name = "TorbeTraPreviewSettings_2_Name",
        Description = "TorbeTraPreviewSettings_2_Description",
        HelpTopic = "Generic_XML_Preview_Options")]    
    public class TorbeTraPreviewOptionsPage : AbstractFileTypeSettingsPage<TorbeTraPreviewControl, TorbeTraPreviewSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // Runs after the base call so the control shows the state the base leaves behind.
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
