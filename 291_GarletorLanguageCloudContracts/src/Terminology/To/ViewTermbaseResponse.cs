using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Terminology.To
{
	/// <summary>
	/// Termbase response
	/// </summary>
	public class ViewTermbaseResponse
    {
		/// <summary>
		/// Termbase details
		/// </summary>
		[JsonProperty("termbase")]
		public Termbase Termbase { get; set; }
	}
}
