/*
 * Filtered edit request limited to Count units, starting at StartTuId.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestEditTranslationUnitsIterated : RestEditTranslationUnitsWithFilter
    {
        public int StartTuId { get; set; }
        public int Count { get; set; }
    }
}
