using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Account.To
{
	/// <summary>
	/// User identified by three keys only: "id", "garletorId" and "oosId".
	/// </summary>
	public class UserTO
	{
		[JsonProperty(PropertyName = "id")]
		public string Id;

		[JsonProperty(PropertyName = "garletorId")]
		public string GarletorId;

		[JsonProperty(PropertyName = "oosId")]
		public string OosId;
    }
}
