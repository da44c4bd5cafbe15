/*
 * Settings page hosting SubRipUI; the control reads settings only in UpdateUI, so after the base
 * class resets or reloads them, each override calls UpdateUI.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.SubRip.WinUI
{
    [FileTypeSettingsPage(Id = "SubRip_Settings", Name = "SubRipUIPage_Name",
      Description = "SubRipUIPage_Description", HelpTopic="Common_SubRip")]
    public class SubRipUIPage : AbstractFileTypeSettingsPage<SubRipUI, SubRipUserSettings>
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
