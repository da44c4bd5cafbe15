/*
 * In-use and limit counts for translation memory CALs and for TUs.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class ResponseLicensingRestrictions
    {
        public LicensingRestrictionCounts TranslationMemoryCals { get; set; }

        public LicensingRestrictionCounts TUs { get; set; }
    }
}
