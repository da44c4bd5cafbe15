/*
 * Adds an optional timestamp to origin and version, converted to UTC with millisecond precision by
 * CustomDateTimeConverter.
 */
using System;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.BCMApi.Models
{
	public class BcmDocumentMetadata : BcmDocumentMetadataBase
	{
		[JsonProperty("timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(CustomDateTimeConverter))]
		public DateTime? Timestamp { get; set; }
	}
}
