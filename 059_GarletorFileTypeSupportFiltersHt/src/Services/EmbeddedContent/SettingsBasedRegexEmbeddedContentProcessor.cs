/*
 * Gates a regex-based embedded-content bilingual processor on the HTML embedded-content settings.
 * InitializeSettings loads those settings after the base's own, and each paragraph unit recomputes
 * IsEnabled from them before the base handles it.
 */
using Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Processors; using Garletor.FileTypeSupport.Framework.IntegrationApi; using Garletor.FileTypeSupport.Framework.BilingualApi; using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Services.EmbeddedContent
{
    public class SettingsBasedRegexEmbeddedContentProcessor : RegexEmbeddedBilingualProcessor, ISettingsAware
    {
        private readonly EmbeddedContentSettings _embeddedContentSettings;

        public SettingsBasedRegexEmbeddedContentProcessor() : base()
        {
            _embeddedContentSettings = new EmbeddedContentSettings();
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Recomputed for each unit so the flag reflects settings loaded after construction;
            // both switches must be true, or IsEnabled is false.
            IsEnabled = _embeddedContentSettings.ProcessContentWithConfiguredRules && _embeddedContentSettings.UseRegexEmbeddedContentProcessor;

            base.ProcessParagraphUnit(paragraphUnit);
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            base.InitializeSettings(settingsBundle, configurationId);

            // Until this runs, the flag reads the defaults of a freshly constructed settings
            // object.
            _embeddedContentSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }
    }
}
