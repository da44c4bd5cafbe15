/*
 * Reworks an already written preview file in place for API preview generation. The settings bundle
 * and configuration id stored by InitializeSettings are converted from XML to a JSON bundle. That
 * bundle then configures an XlsxFileTypePreviewComponent, which transforms the output file.
 * InitializeSettings must run before Tweak, because Tweak uses both stored values.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html
{
    /// <summary>
    /// For Studio API preview generation.
    /// </summary>
    internal class XlsxBilingualApiHtmlPreviewPostTweaker : AbstractFilePostTweaker, ISettingsAware
	{
        private ISettingsBundle _settingsBundle;
        private string _configurationId;

        public XlsxBilingualApiHtmlPreviewPostTweaker()
        {
            RequireValidEncoding = false;
        }

        #region ISettingsAware Members
        /// <summary>
        /// Only stores the values, and Tweak reads them later.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settingsBundle = settingsBundle;
            _configurationId = configurationId;
        }
        #endregion

		protected override void Tweak(INativeOutputFileProperties outputFileProperties)
		{
            var componentBuilder = new XlsxComponentBuilder();
            var settingsConverter = componentBuilder.BuildFileTypeSettingsConverter(null);
            // The cast throws InvalidCastException if the converter returns a bundle of any other
            // type.
            var jsonSettings = (Garletor.Core.Settings.Implementation.Json.JsonSettingsBundle) settingsConverter.ConvertXmlToJson(_settingsBundle, _configurationId);


            var component = new XlsxFileTypePreviewComponent();
		    component.InitializeSettings(jsonSettings, _configurationId, null);
            // Input and output are the same path, so the component overwrites the output file with
            // its transformed version.
            component.Transform(outputFileProperties.OutputFilePath, outputFileProperties.OutputFilePath);
        }
    }
}
