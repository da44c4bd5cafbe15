/*
 * Names one measurement unit and its category. It is the value type of the measurement
 * recognizer's unit map, and null members are left out of the JSON.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Recognizers
{
	public class UnitDefinition
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public string Unit { get; set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public string CategoryName { get; set; }
	}
}
