using Newtonsoft.Json;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Resource.To
{
	/// <summary>
	/// Resource folder
	/// </summary>
	public class ResourceFoldersMongoResponse 
	{
		/// <summary>
		/// Resource folder
		/// </summary>
		[JsonProperty("folders")]
		public IList Folders { get; set; }

		/// <summary>
		/// Pretty print folders
		/// </summary>
		[JsonProperty("prettyPrintFolders")]
		public IList PrettyPrintFolders { get; set; }
	}
}
