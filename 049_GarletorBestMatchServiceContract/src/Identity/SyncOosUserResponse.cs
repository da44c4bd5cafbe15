/*
 * Response pairing one OosUserTO under "user" with a list of OosAccountTO entries under
 * "oosAccounts".
 */
using Garletor.BestMatchService.Contracts.Account.To;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Garletor.BestMatchService.Contracts.Identity
{
	public class SyncOosUserResponse
	{
		[JsonProperty(PropertyName = "user")]
		public OosUserTO User;

		[JsonProperty(PropertyName = "oosAccounts")]
		public List<OosAccountTO> OosAccounts;
	}
}
