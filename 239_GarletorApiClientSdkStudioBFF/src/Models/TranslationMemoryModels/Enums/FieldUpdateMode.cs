/*
 * Chooses how fields are updated: merge, overwrite or leave unchanged. Merge is the zero default,
 * and the string converter puts the names on the wire.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationMemoryModels.Enums
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum FieldUpdateMode
	{
		[System.Runtime.Serialization.EnumMember(Value = @"Merge")]
		Merge = 0,
		[System.Runtime.Serialization.EnumMember(Value = @"Overwrite")]
		Overwrite = 1,
		[System.Runtime.Serialization.EnumMember(Value = @"LeaveUnchanged")]
		LeaveUnchanged = 2
	}
}
