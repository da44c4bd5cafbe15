/*
 * Wraps one synced account, read from the JSON key "account", as a response body.
 */
using Newtonsoft.Json;
using Garletor.BestMatchService.Contracts.Account.To;

namespace Garletor.BestMatchService.Contracts.Account
{
	public class SyncOosAccountResponse
	{
		[JsonProperty(PropertyName = "account")]
		public SyncedOosAccountTO Account;
	}
}
