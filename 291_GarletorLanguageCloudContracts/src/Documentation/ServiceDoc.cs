using Newtonsoft.Json;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Documentation
{
	/// <summary>
	/// APIS
	/// </summary>
	public class ServiceDoc
	{
		/// <summary>
		/// Name of the service
		/// </summary>
		[JsonProperty("ServiceName")]
		public string ServiceName { get; set; }

		/// <summary>
		/// Xml specification
		/// </summary>
		[JsonProperty("XmlTemplate")]
		public string XmlTemplate { get; set; }

		/// <summary>
		/// Title of the documentation
		/// </summary>
		[JsonProperty("Title")]
		public string Title { get; set; }

		/// <summary>
		/// Description of the service
		/// </summary>
		[JsonProperty("Description")]
		public string Description { get; set; }

		/// <summary>
		/// Methods doc
		/// </summary>
		[JsonProperty("MethodsDoc")]
		public IList MethodsDoc { get; set; }
	}
}
