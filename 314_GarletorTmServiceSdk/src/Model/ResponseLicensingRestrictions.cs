/*
 * Gives the in-use count and the limit for the translation memory CAL quantity and for the TU
 * quantity.
 */
namespace Garletor.TmService.Sdk.Model
{
    public class ResponseLicensingRestrictions
    {
        public LicensingRestrictionCounts TranslationMemoryCals { get; set; }
        public LicensingRestrictionCounts TUs { get; set; }
    }

    public class LicensingRestrictionCounts
    {
        public int InUse { get; set; }
        public int Limit { get; set; }
    }
}
