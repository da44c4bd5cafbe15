/*
 * Holds lookup tuning values: match thresholds, prefix length, expansions, slop, fuzziness, and
 * flags for overlapping and two-letter terms.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class LookupSettings
    {
        public int MinimumShouldMatch { get; set; }

        public float MinimumScore { get; set; }

        public bool NormalizeMinScore { get; set; }

        public int PrefixLength { get; set; }

        /// <summary>
        /// Nullable, unlike the other numbers, so an unset maximum stays distinct from zero.
        /// </summary>
        public int? MaxExpansions { get; set; }

        public bool ShowOverlappingTerms { get; set; }

        public bool RecognizeTwoLetterTerms { get; set; }

        public int Slop { get; set; }

        public int Fuzziness { get; set; }
    }
}
