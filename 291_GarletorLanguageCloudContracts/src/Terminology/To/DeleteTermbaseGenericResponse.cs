using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Terminology.To
{
	/// <summary>
	/// Delete termbase generic response
	/// </summary>
	public class DeleteTermbaseGenericResponse : GenericResponse
	{
		/// <summary>
		/// Response object
		/// </summary>
		[JsonProperty("deleteTermbaseResponse")]
		public DeleteTermbaseResponse DeleteTermbaseResponse { get; set; }
	}
}
