/*
 * Models the reply to a terminology import: an outer wrapper holding the import's id and status.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class ImportResponse
	{
		public ImportStatusResponse Import { get; set; }
	}

	public class ImportStatusResponse
	{
		public string Id { get; set; }
		/// <summary>
		/// Nullable, so a missing status stays null rather than reading as PENDING, the zero value.
		/// </summary>
		public ImportStatus? Status { get; set; }
	}

	/// <summary>
	/// The string converter writes the names shown, such as PROCESSING, rather than numbers.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum ImportStatus
	{
		[System.Runtime.Serialization.EnumMember(Value = @"PENDING")] PENDING = 0,
		[System.Runtime.Serialization.EnumMember(Value = @"QUEUED")] QUEUED = 1,
		[System.Runtime.Serialization.EnumMember(Value = @"PROCESSING")] PROCESSING = 2,
		[System.Runtime.Serialization.EnumMember(Value = @"DONE")] DONE = 3,
		[System.Runtime.Serialization.EnumMember(Value = @"CANCELED")] CANCELED = 4,
		[System.Runtime.Serialization.EnumMember(Value = @"FAILED")] FAILED = 5,
		[System.Runtime.Serialization.EnumMember(Value = @"ERROR")] ERROR = 6
	}
}
