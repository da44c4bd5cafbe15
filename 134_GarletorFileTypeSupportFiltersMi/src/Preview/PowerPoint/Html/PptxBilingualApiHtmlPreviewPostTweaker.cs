/*
 * Rewrites a finished PowerPoint HTML preview file in place, using the filter's stored settings.
 * InitializeSettings must be called before Tweak, because Tweak reads the bundle and configuration
 * id it stores. Tweak converts the XML-based bundle to a JSON bundle through the component
 * builder's settings converter. It then hands that bundle to a new preview component, which
 * transforms the output file.
 */
using Garletor.Core.Settings;
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html
{
    internal class PptxBilingualApiHtmlPreviewPostTweaker : AbstractFilePostTweaker, ISettingsAware
    {
        #region Fields (2) 

        /// <summary>
        /// Set only by InitializeSettings and null until then; Tweak uses it without a check.
        /// </summary>
        private ISettingsBundle _settingsBundle;
        private string _configurationId;

        #endregion Fields 

        #region Constructors (1) 

        public PptxBilingualApiHtmlPreviewPostTweaker()
        {
            RequireValidEncoding = false;
        }

        #endregion Constructors 

        #region Methods (2) 

        // Public Methods (1) 

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settingsBundle = settingsBundle;
            _configurationId = configurationId;
        }

        // Protected Methods (1) 

        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            PptxComponentBuilder componentBuilder = new PptxComponentBuilder();
            // The cast throws if the converter returns a bundle type other than
            // JsonSettingsBundle.
            JsonSettingsBundle settingsBundleInJson = (JsonSettingsBundle)componentBuilder.BuildFileTypeSettingsConverter(null).ConvertXmlToJson(_settingsBundle, _configurationId);
            PptxFileTypePreviewComponent pptxFileTypePreviewComponent = new PptxFileTypePreviewComponent();
            pptxFileTypePreviewComponent.InitializeSettings(settingsBundleInJson, _configurationId, null);
            // Source and target are the same path, so the transformed result overwrites the output
            // file.
            pptxFileTypePreviewComponent.Transform(outputFileProperties.OutputFilePath, outputFileProperties.OutputFilePath);
        }

        #endregion Methods
    }
}
