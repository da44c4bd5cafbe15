/*
 * Response body pairing one UserTO under "user" with a TenantTO list under "tenants"; if "tenants"
 * is absent, the list stays null.
 */
using System.Collections.Generic;
using Garletor.BestMatchService.Contracts.Account.To;
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Account
{
	public class TenantsResponse
	{
		[JsonProperty(PropertyName = "user")]
		public UserTO User;

		[JsonProperty(PropertyName = "tenants")]
		public List<TenantTO> Tenants;
	}
}
