/*
 * One pairing of group separators with decimal separators for number recognition. Each is held as
 * a string and omitted from the JSON when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Recognizers
{
	public class SeparatorCombination
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public string GroupSeparators { get; set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public string DecimalSeparators { get; set; }
	}
}
