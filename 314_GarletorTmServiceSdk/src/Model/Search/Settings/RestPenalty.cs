/*
 * Pairs a penalty type name with an integer malus.
 */
namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    public class RestPenalty
    {
        public string PenaltyType { get; set; }
        public int Malus { get; set; }
    }
}
