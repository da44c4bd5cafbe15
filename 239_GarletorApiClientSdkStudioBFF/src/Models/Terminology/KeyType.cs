/*
 * Lists four key kinds, VALUE through VARIABLE. Without a converter attribute, Json.NET writes
 * them as 0 to 3 by default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public enum KeyType
	{
		[System.Runtime.Serialization.EnumMember(Value = @"VALUE")]
		VALUE = 0,
		[System.Runtime.Serialization.EnumMember(Value = @"OPERATOR")]
		OPERATOR = 1,
		[System.Runtime.Serialization.EnumMember(Value = @"FUNCTION")]
		FUNCTION = 2,
		[System.Runtime.Serialization.EnumMember(Value = @"VARIABLE")]
		VARIABLE = 3
	}
}
