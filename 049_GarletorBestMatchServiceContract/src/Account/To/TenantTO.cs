/*
 * Tenant summary of an id, a name and an oosId, bound as JSON properties rather than fields.
 */
using Newtonsoft.Json;


namespace Garletor.BestMatchService.Contracts.Account.To
{
	public class TenantTO
	{
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "oosId")]
		public string OosId { get; set; }
	}
}
