/*
 * Reads a user's name, email, three identifiers and three consent flags from JSON, with each field
 * bound to a camelCase key by its attribute.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Account.To
{
	/// <summary>
	/// User record from the service, holding separate "id", "garletorId" and "oosId" values.
	/// </summary>
	public class OosUserTO
	{
		[JsonProperty(PropertyName = "firstName")]
		public string FirstName;

		[JsonProperty(PropertyName = "lastName")]
		public string LastName;

		[JsonProperty(PropertyName = "email")]
		public string Email;

		[JsonProperty(PropertyName = "id")]
		public string Id;

		[JsonProperty(PropertyName = "garletorId")]
		public string GarletorId;

		[JsonProperty(PropertyName = "oosId")]
		public string OosId;

		/// <summary>
		/// If the JSON leaves out any of these three keys, the bool keeps its default of false,
		/// which looks the same as an explicit false.
		/// </summary>
		[JsonProperty(PropertyName = "agreedToPrivacy")]
		public bool AgreedToPrivacy;

		[JsonProperty(PropertyName = "agreedToTerms")]
		public bool AgreedToTerms;

		[JsonProperty(PropertyName = "sendMarketingEmails")]
		public bool SendMarketingEmails;
	}
}
