/*
 * Settings page for the Java resource filter's common settings, pairing its control and settings
 * types through the generic base page; after a reset or refresh, the control is told to update its
 * UI.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.WinUI;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.JavaResource.WinUI
{
    [FileTypeSettingsPage(
         Id = "JavaResourceFilter_CommonSettings",
         Name = "JavaResourceFilter_CommonSettings_Name",
         Description = "JavaResourceFilter_CommonSettings_Description",
         HelpTopic = "TRJavaResourceFilter_Other"
    )]
    public class CommonSettingsPage : AbstractFileTypeSettingsPage<CommonSettingsControl, CommonSettings>
    {
        public override void ResetToDefaults()
        {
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
