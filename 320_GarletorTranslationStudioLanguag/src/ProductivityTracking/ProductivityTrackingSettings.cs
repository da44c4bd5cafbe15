/*
 * Reads the two productivity-tracking appSettings values once, when the object is constructed.
 */
using System.Configuration;

namespace Garletor.TranslationStudio.LanguageCloud.ProductivityTracking
{
    internal class ProductivityTrackingSettings: IProductivityTrackingSettings
    {
        private const string UploadToLanguageCloudEnabled_Setting = "ProductivityTrackingUploadToLanguageCloudEnabled";
        private const string UserAccountFilter_Setting = "ProductivityTrackingUserAccountFilter";

        private readonly bool _enabled;
        public bool IsEnabled => _enabled;
        public string UserAccountFilter { get; }

        public ProductivityTrackingSettings()
        {
            var enabledString = ConfigurationManager.AppSettings[UploadToLanguageCloudEnabled_Setting];
            // A missing value, or one bool.TryParse rejects, leaves _enabled false, so tracking is
            // off by default.
            if (enabledString != null)
                bool.TryParse(enabledString, out _enabled);

            // Null when the key is absent, which IsUserEnabled treats as allowing every user.
            UserAccountFilter = ConfigurationManager.AppSettings[UserAccountFilter_Setting];
        }
    }
}
