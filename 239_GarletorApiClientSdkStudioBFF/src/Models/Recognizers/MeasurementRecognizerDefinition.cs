/*
 * Maps keys to unit definitions for a measurement recognizer. The dictionary is written as a JSON
 * object keyed by those strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Recognizers
{
	public class MeasurementRecognizerDefinition
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public Dictionary<string, UnitDefinition> UnitDefinitions { get; set; }
	}
}
