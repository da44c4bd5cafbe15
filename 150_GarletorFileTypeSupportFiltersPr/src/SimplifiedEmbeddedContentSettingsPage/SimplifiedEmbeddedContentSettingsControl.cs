namespace Garletor.FileTypeSupport.Filters.Processors.WinUI.SimplifiedEmbeddedContentSettingsPage
{
    /// <summary>
    /// The embedded content settings without the structure contexts.
    /// </summary>
    public class SimplifiedEmbeddedContentSettingsControl : EmbeddedContentSettingsControl
    {
        public SimplifiedEmbeddedContentSettingsControl() : base(false)
        {
        }
    }
}
