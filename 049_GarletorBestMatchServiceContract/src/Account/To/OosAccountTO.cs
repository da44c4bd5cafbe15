/*
 * Account reference made of an id string and a name string, each bound to a camelCase JSON key.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Account.To
{
	public class OosAccountTO
	{
		[JsonProperty(PropertyName = "oosAccountId")]
		public string OosAccountId;

		[JsonProperty(PropertyName = "oosAccountName")]
		public string OosAccountName;
	}
}
