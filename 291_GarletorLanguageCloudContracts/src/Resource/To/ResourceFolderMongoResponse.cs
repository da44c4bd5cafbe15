using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Resource.To
{
	/// <summary>
	/// Resource folder
	/// </summary>
	public class ResourceFolderMongoResponse 
	{
		/// <summary>
		/// Resource folder
		/// </summary>
		[JsonProperty("folder")]
		public ResourceFolderMongo Folder { get; set; }
	}
}
