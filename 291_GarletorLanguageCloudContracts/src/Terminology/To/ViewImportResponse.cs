using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Terminology.To
{
	/// <summary>
	/// View import response
	/// </summary>
	public class ViewImportResponse
    {
		/// <summary>
		/// Terminology import
		/// </summary>
		[JsonProperty("terminologyImport")]
		public Import TerminologyImport { get; set; }
	}
}
