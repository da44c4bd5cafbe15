using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Resource.To
{
	/// <summary>
	/// Resource folder request
	/// </summary>
	public class ResourceFolderMongoRequest
    {
		/// <summary>
		/// Resource folder mongo body
		/// </summary>
		[JsonProperty("folder")]
		public ResourceFolderMongo Folder { get; set; }
	}
}
