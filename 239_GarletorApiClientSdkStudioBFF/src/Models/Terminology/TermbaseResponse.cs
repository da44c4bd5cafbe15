/*
 * Wraps one termbase under the JSON name termbase, omitted when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class TermbaseResponse
	{
		[JsonProperty("termbase", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Termbase Termbase { get; set; }

	}
}
