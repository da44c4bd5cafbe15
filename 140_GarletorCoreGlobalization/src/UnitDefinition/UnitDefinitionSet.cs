/*
 * Holds the unit definitions read from a JSON text, which DeserializeObject turns into a set
 * through Newtonsoft.Json.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.Core.Globalization.UnitDefinition
{
	/// <summary>
	/// The JSON root of UnitDefinitions.json.
	/// </summary>
	public class UnitDefinitionSet
	{
		/// <summary>
		/// Stays null when the JSON has no UnitDefinitions property.
		/// </summary>
		public List<UnitDefinition> UnitDefinitions { get; set; }

		public static UnitDefinitionSet DeserializeObject(string json)
		{
			return JsonConvert.DeserializeObject<UnitDefinitionSet>(json);
		}
	}
}
