/*
 * One license entry holding a name string and a role string.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Account.To
{
	public class OosSoftwareLicensesTO
	{
		[JsonProperty(PropertyName = "name")]
		public string Name;

		[JsonProperty(PropertyName = "role")]
		public string Role;
	}
}
