/*
 * A pair of counts: the number in use and the limit.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class LicensingRestrictionCounts
    {
        public int InUse { get; set; }
        public int Limit { get; set; }
    }
}
