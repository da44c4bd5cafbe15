/*
 * Settings page for the Java resource filter's comments and delimiters, built on a generic base
 * page that pairs a control type with a settings type; each override keeps the base behaviour,
 * then has the control update its UI.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.WinUI;
using Garletor.FileTypeSupport.Framework.Core.Settings;


namespace Garletor.FileTypeSupport.Filters.JavaResource.WinUI
{
    [FileTypeSettingsPage(
         Id = "JavaResourceFilter_CommentsAndDelimitersSettings",
         Name = "JavaResourceFilter_CommentsAndDelimitersSettings_Name",
         Description = "JavaResourceFilter_CommentsAndDelimitersSettings_Description",
         HelpTopic = "TRJavaResourceFilter_CommentsAndDelimiters"
    )]
    public class CommentsAndDelimitersPage : AbstractFileTypeSettingsPage<CommentsAndDelimitersControl, CommentsAndDelimitersSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // Called after the base reset so the control updates from the reset state.
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
