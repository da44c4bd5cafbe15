using Newtonsoft.Json;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Terminology.To
{
	/// <summary>
	/// View terminology imports
	/// </summary>
	public class ViewImportsResponse
    {
		/// <summary>
		/// Total number of records
		/// </summary>
		[JsonProperty("totalCount")]
		public long TotalCount { get; set; }

		/// <summary>
		/// Terminology imports
		/// </summary>
		[JsonProperty("imports")]
		public IList Imports { get; set; }
	}
}
