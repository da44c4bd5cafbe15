/*
 * Wraps the single termbase returned under the termbase JSON key.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{
	public class FindTermbaseResponse
	{
		[JsonProperty(PropertyName = "termbase")]
		public TermbaseResponseV2 Termbase { get; set; }
	}
}
