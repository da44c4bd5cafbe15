/*
 * Confirmation levels from Unspecified through ApprovedSignOff, sent by name through the string
 * converter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationMemoryModels.Enums
{
	/// <summary>
	/// Members take implicit values 0 to 6 in declaration order, so inserting or reordering one
	/// changes the numbers of every member after it.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum ConfirmationLevel
	{
		[System.Runtime.Serialization.EnumMember(Value = @"Unspecified")]
		Unspecified,
		[System.Runtime.Serialization.EnumMember(Value = @"Draft")]
		Draft,
		[System.Runtime.Serialization.EnumMember(Value = @"Translated")]
		Translated,
		[System.Runtime.Serialization.EnumMember(Value = @"RejectedTranslation")]
		RejectedTranslation,
		[System.Runtime.Serialization.EnumMember(Value = @"ApprovedTranslation")]
		ApprovedTranslation,
		[System.Runtime.Serialization.EnumMember(Value = @"RejectedSignOff")]
		RejectedSignOff,
		[System.Runtime.Serialization.EnumMember(Value = @"ApprovedSignOff")]
		ApprovedSignOff
	}
}
