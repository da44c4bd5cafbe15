using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Processors.WinUI
{
    /// <summary>
    /// The settings page of the embedded content processor. A file type gives its own settings by overriding
    /// CreateAndInitializeSettings.
    /// </summary>
    public class EmbeddedContentSettingsPage : AbstractFileTypeSettingsPage<EmbeddedContentSettingsControl, EmbeddedContentRegexSettings>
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
