using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Terminology.To
{
	/// <summary>
	/// Delete Termbase response
	/// </summary>
	public class DeleteTermbaseResponse
	{
		/// <summary>
		/// Termbase id
		/// </summary>
		[JsonProperty("termbaseId")]
		public string TermbaseId { get; set; }

		/// <summary>
		/// Termbase name
		/// </summary>
		[JsonProperty("termbaseName")]
		public string TermbaseName { get; set; }
	}
}
