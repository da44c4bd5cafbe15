/*
 * Four states, READY through DELETING_CONTENT, with READY as zero. No converter attribute is
 * attached, so Json.NET writes them as numbers by default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public enum Status
	{
		[System.Runtime.Serialization.EnumMember(Value = @"READY")] READY = 0,
		[System.Runtime.Serialization.EnumMember(Value = @"PROCESSING_CONTENT")] PROCESSING_CONTENT = 1,
		[System.Runtime.Serialization.EnumMember(Value = @"EXPORTING_CONTENT")] EXPORTING_CONTENT = 2,
		[System.Runtime.Serialization.EnumMember(Value = @"DELETING_CONTENT")] DELETING_CONTENT = 3
	}
}
