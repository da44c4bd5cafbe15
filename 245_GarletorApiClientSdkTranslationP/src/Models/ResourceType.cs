/*
 * The three resource kinds, serialized as their EnumMember strings MT, TM and TB wherever
 * StringEnumConverter is applied.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public enum ResourceType
    {
		[EnumMember(Value = "MT")]
		 MT,  
		[EnumMember(Value = "TM")]
		 TM,  
		[EnumMember(Value = "TB")]
		 TB	}
}
