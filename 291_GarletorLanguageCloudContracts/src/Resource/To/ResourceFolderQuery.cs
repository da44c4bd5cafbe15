using Newtonsoft.Json;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Resource.To
{
	/// <summary>
	/// Resource folder query
	/// </summary>
	public class ResourceFolderQuery
    {
		/// <summary>
		/// Folder ids list
		/// </summary>
		[JsonProperty("folderIds")]
		public IList FolderIds { get; set; }
	}
}
