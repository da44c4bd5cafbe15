using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Subscription;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
	/// <summary>
	/// Package template response
	/// </summary>
	public class PackageTemplateResponse
    {
		/// <summary>
		/// Package template
		/// </summary>
		[JsonProperty("packageTemplate")]
		public PackageTemplate PackageTemplate { get; set; }
	}
}
