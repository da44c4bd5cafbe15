using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Tracking.To
{
	/// <summary>
	/// MT service response from tracking requests
	/// </summary>
	public class MTTrackingResponse 
	{
		/// <summary>
		/// Word count
		/// </summary>
		[JsonProperty("wordCount")]
		public long WordCount { get; set; }

		/// <summary>
		/// Byte count
		/// </summary>
		[JsonProperty("byteCount")]
		public long ByteCount { get; set; }

		/// <summary>
		/// Char count
		/// </summary>
		[JsonProperty("charCount")]
		public long CharCount { get; set; }

		/// <summary>
		/// Api calls
		/// </summary>
		[JsonProperty("apiCalls")]
		public long ApiCalls { get; set; }

		/// <summary>
		/// Reduced log list
		/// </summary>
		[JsonProperty("reducedLog")]
		public IList ReducedLog { get; set; }		
	}
}
