using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Account address
	/// </summary>
	public class Address
    {
		/// <summary>
		/// Account street
		/// </summary>
		[JsonProperty("street")]
		public string Street { get; set; }

		/// <summary>
		/// Account city
		/// </summary>
		[JsonProperty("city")]
		public string City { get; set; }

		/// <summary>
		/// State id
		/// </summary>
		[JsonProperty("stateId")]
		public string StateId { get; set; }

		/// <summary>
		/// Country id
		/// </summary>
		[JsonProperty("countryId")]
		public string CountryId { get; set; }

		/// <summary>
		/// Zip code
		/// </summary>
		[JsonProperty("zip")]
		public string Zip { get; set; }
	}
}
