/*
 * Holds timeout values, a compression flag, the service location and product identity for a TM
 * service client. The constructor sets the defaults: general 180, import upload 1200, translation
 * unit filter 600, compression on, location Cloud. ProductName and ProductVersion stay null until
 * set.
 */
namespace GARLETOR.ApiClientSDK.GS
{
    public class TmServiceClientSettings
    {
        const int DefaultTimeout = 180;
        const int DefaultImportUploadTimeOut = 1200;
        const int DefaultTranslationUnitFilterTimeOut = 600;

        public TmServiceClientSettings()
        {
            GeneralTimeout = DefaultTimeout;
            ImportUploadTimeOut = DefaultImportUploadTimeOut;
            TranslationUnitFilterTimeOut = DefaultTranslationUnitFilterTimeOut;
            UseCompression = true;
            Location = ServiceLocation.Cloud;
        }

        public int GeneralTimeout { get; set; }

        public int ImportUploadTimeOut { get; set; }

        public int TranslationUnitFilterTimeOut { get; set; }

        public bool UseCompression { get; set; }

        public ServiceLocation Location { get; set; }

        public string ProductName { get; set; }
        
        public string ProductVersion { get; set; }
    }
}
