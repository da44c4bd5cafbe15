using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Processors.WinUI.SimplifiedEmbeddedContentSettingsPage
{
    /// <summary>
    /// The embedded content settings page of file types without structure contexts: the rules alone.
    /// </summary>
    public class SimplifiedEmbeddedContentSettingsPage : AbstractFileTypeSettingsPage<SimplifiedEmbeddedContentSettingsControl, EmbeddedContentRegexSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }
    }
}
