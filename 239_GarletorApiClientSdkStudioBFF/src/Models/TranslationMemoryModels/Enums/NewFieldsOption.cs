using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationMemoryModels.Enums
{
	/// <summary> Specifies how to handle attribute fields in the TM update data which are not present in the TM's field setup </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum NewFieldsOption
	{
		/// <summary>
		/// AddToSetup is 0, the value an unset property sends; values go out by name.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = @"AddToSetup")]
		AddToSetup = 0,
		[System.Runtime.Serialization.EnumMember(Value = @"Ignore")]
		Ignore = 1,
		[System.Runtime.Serialization.EnumMember(Value = @"SkipTranslationUnit")]
		SkipTranslationUnit = 2,
		[System.Runtime.Serialization.EnumMember(Value = @"Error")]
		Error = 3
	}
}
