/*
 * Records one penalty applied in scoring: the filter name, its Malus amount and its PenaltyType.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class AppliedPenalty
    {
        public string FilterName { get; set; }

        public int Malus { get; set; }

        public PenaltyType Type { get; set; }
    }
}
