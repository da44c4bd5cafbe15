/*
 * Picks which TU forms an import processes: cleaned, raw or both. The string converter writes the
 * names, and ProcessCleanedTUOnly is the zero default when unset.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationMemoryModels.Enums
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum ImportTuProcessingMode
	{
		[System.Runtime.Serialization.EnumMember(Value = @"ProcessCleanedTUOnly")]
		ProcessCleanedTUOnly = 0,
		[System.Runtime.Serialization.EnumMember(Value = @"ProcessRawTUOnly")]
		ProcessRawTUOnly = 1,
		[System.Runtime.Serialization.EnumMember(Value = @"ProcessBothTUs")]
		ProcessBothTUs = 2
	}
}
