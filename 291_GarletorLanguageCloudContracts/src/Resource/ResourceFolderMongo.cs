using Newtonsoft.Json;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Resource
{
	/// <summary>
	/// Resource folder
	/// </summary>
	public class ResourceFolderMongo 
	{
		/// <summary>
		/// Name of the folder resource
		/// </summary>
		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// Description for the folder resource
		/// </summary>
		[JsonProperty("description")]
		public string Description { get; set; }

		/// <summary>
		/// Parent id with this folder
		/// </summary>
		[JsonProperty("parentId")]
		public string ParentId { get; set; }

		/// <summary>
		/// Ancestors ids
		/// </summary>
		[JsonProperty("ancestorsIds")]
		public IList AncestorsIds { get; set; }

		/// <summary>
		/// Account id with this folder
		/// </summary>
		[JsonProperty("accountParentId")]
		public string AccountParentId { get; set; }
	}
}
