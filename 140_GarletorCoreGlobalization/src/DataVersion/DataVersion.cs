/*
 * Deserialization target for the embedded data version JSON's version string.
 */
using Newtonsoft.Json;

namespace Garletor.Core.Globalization.DataVersion
{
	public class DataVersion
	{
		[JsonProperty(Order = 1)]
		public string Version { get; set; }
	}
}
