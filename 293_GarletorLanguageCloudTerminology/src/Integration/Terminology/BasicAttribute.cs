/*
 * JSON shape of one termbase attribute: identifiers, name, value, type, pick-list values and level
 * as strings. Mandatory also arrives as a string, while the allowMultipleValues flag is read into
 * the Multiple boolean.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{
	public class BasicAttribute
	{
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "termbaseAttributeId")]
		public string TermbaseAttributeId { get; set; }

		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "value")]
		public string Value { get; set; }

		[JsonProperty(PropertyName = "type")]
		public string Type { get; set; }

		[JsonProperty(PropertyName = "pickListValues")]
		public IList<string> PickListValues { get; set; }

		[JsonProperty(PropertyName = "mandatory")]
		public string Mandatory { get; set; }

		[JsonProperty(PropertyName = "allowMultipleValues")]
		public bool Multiple { get; set; }

		[JsonProperty(PropertyName = "level")]
		public string Level { get; set; }

	}
}
