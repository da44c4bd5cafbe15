using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Subscription;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
	/// <summary>
	/// Package templates response
	/// </summary>
	public class PackageTemplatesResponse
	{
		/// <summary>
		/// Package templates
		/// </summary>
		[JsonProperty("packageTemplates")]
		public IList PackageTemplates { get; set; }
	}
}
