/*
 * Holds a Malus amount with its PenaltyType; AppliedPenalty carries the same pair plus a filter
 * name.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class Penalty
    {
        public int Malus { get; set; }

        public PenaltyType PenaltyType { get; set; }
    }
}
