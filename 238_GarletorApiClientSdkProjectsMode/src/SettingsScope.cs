/*
 * Names the scope a resolved bundle belongs to, as a type plus a string value.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	public class SettingsScope
	{
		/// <summary>
		/// StringEnumConverter reads and writes the enum by member name rather than number.
		/// </summary>
		[JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public SettingsScopeType Type { get; set; }

		[JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Value { get; set; }
	}
}
