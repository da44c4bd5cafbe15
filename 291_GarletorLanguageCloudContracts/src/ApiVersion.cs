using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts
{
	/// <summary>
	/// API version
	/// </summary>
	public class ApiVersion
	{
		/// <summary>
		/// Major version
		/// </summary>
		[JsonProperty("major")]
		public int Major { get; set; }

		/// <summary>
		/// Minor version
		/// </summary>
		[JsonProperty("minor")]
		public int Minor { get; set; }
	}

}
