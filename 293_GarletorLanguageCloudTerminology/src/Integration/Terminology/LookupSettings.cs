/*
 * Lookup parameters serialized as JSON; the C# names differ from the wire names for MinimumScore,
 * written as minScore, and RecognizeTwoLetterTerms, written as showTwoLetterTerms.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{
	public class LookupSettings
	{
		[JsonProperty(PropertyName = "slop")]
		public int Slop { get; set; }

		[JsonProperty(PropertyName = "minimumShouldMatch")]
		public int MinimumShouldMatch { get; set; }

		[JsonProperty(PropertyName = "minScore")]
		public float MinimumScore { get; set; }

		[JsonProperty(PropertyName = "showOverlappingTerms")]
		public bool ShowOverlappingTerms { get; set; }

		[JsonProperty(PropertyName = "showTwoLetterTerms")]
		public bool RecognizeTwoLetterTerms { get; set; }
	}
}
