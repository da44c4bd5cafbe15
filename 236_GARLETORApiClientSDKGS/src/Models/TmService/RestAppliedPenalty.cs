/*
 * One penalty applied to a match: the filter name, its type and its Malus amount.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestAppliedPenalty
    {
        public string FilterName { get; set; }
        public int Malus { get; set; }
        public string Type { get; set; }
    }
}
