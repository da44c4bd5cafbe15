/*
 * Request body that sends one account id under the JSON key "oosAccountId".
 */
using Newtonsoft.Json;


namespace Garletor.BestMatchService.Contracts.Identity
{
	public class SyncOosAccountRequest
	{
		[JsonProperty(PropertyName = "oosAccountId")]
		public string OosAccountId;
	}
}
