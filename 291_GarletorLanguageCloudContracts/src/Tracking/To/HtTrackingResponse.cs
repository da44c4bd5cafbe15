using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Tracking.To
{
	/// <summary>
	/// Ht service response from tracking requests
	/// </summary>
	public class HTTrackingResponse 
	{
		/// <summary>
		/// Word count
		/// </summary>
		[JsonProperty("wordCount")]
		public long WordCount { get; set; }

		/// <summary>
		/// Price
		/// </summary>
		[JsonProperty("price")]
		public long Price { get; set; }

		/// <summary>
		/// API call
		/// </summary>
		[JsonProperty("apiCalls")]
		public long ApiCalls { get; set; }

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
		/// Reduced log list
		/// </summary>		
		[JsonProperty("reducedLog")]
		public IList ReducedLog { get; set; }		
	}
}
