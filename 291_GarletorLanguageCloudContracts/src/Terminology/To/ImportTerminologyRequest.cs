using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Terminology.To
{
	/// <summary>
	/// Import terminology request
	/// </summary>
	public class ImportTerminologyRequest
    {
		/// <summary>
		/// Terminology file
		/// </summary>
		[JsonProperty("file[]")]
		public byte[] File { get; set; }

		/// <summary>
		/// File format id
		/// </summary>
		[JsonProperty("fileFormat")]
		public string FileFormat { get; set; }
	}
}
