using Newtonsoft.Json;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Terminology.To
{
	/// <summary>
	/// View terminology termbases
	/// </summary>
	public class ViewTermbasesResponse
    {
		/// <summary>
		/// Total number of records
		/// </summary>
		[JsonProperty("totalCount")]
		public long TotalCount { get; set; }

		/// <summary>
		/// Termbases list
		/// </summary>
		[JsonProperty("termbases")]
		public IList Termbases { get; set; }
	}
}
