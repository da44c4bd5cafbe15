/*
 * A penalty, given by its type name and its Malus amount.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestPenalty
    {
        public string PenaltyType { get; set; }
        public int Malus { get; set; }
    }
}
