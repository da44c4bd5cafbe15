/*
 * Tuning values for a term lookup. Every member is a value type, so an unset one is sent as 0 or
 * false rather than left out.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class LookupSettings
	{
		public int MinimumShouldMatch { get; set; }
		public float MinimumScore { get; set; }
		public bool NormalizeMinScore { get; set; }
		public int PrefixLength { get; set; }
		public int MaxExpansions { get; set; }
		public bool ShowOverlappingTerms { get; set; }
		public bool RecognizeTwoLetterTerms { get; set; }
		public int Slop { get; set; }
		public int Fuzziness { get; set; }
	}
}
