/*
 * Support levels a provider reports for translating and updating, each a three-state status read
 * and written as YES, NO or LIMITED through StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class ProviderSetting
    {
		[JsonProperty("supportsTranslate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public ProviderSettingStatus? SupportsTranslate { get; set; }

		[JsonProperty("supportsUpdate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public ProviderSettingStatus? SupportsUpdate { get; set; }
	}

	/// <summary>
	/// The EnumMember values give the exact JSON strings; a string outside these three makes
	/// deserialization fail.
	/// </summary>
	public enum ProviderSettingStatus { 
		[EnumMember(Value = "YES")]
		 YES,  
		[EnumMember(Value = "NO")]
		 NO,  
		[EnumMember(Value = "LIMITED")]
		 LIMITED	}
}
