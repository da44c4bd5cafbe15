/*
 * A settings page for non-translatable styles, registered by its attribute with an id, resource
 * keys for name and description, and a help topic. The generic base does the work, and both
 * overrides just resync the page's control afterwards.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.WinUI
{
    [FileTypeSettingsPage(
        Id = "DocxUserSettingsNonTranslatableStyles",
        Name = "UserSettingsNonTranslatableStylesPage_Name",
        Description = "UserSettingsNonTranslatableStylesPage_Description",
        HelpTopic = "Word_2007_2016")]
    class NonTranslatableStylesPage : AbstractFileTypeSettingsPage<NonTranslatableStyles, UserSettingsNonTranslatableStyles>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // The control is updated only after the base call returns, so it shows whatever state
            // that call leaves.
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }
    }
}
