/*
 * Holds the group and decimal separator pairs of a number recognizer, dropped from the JSON when
 * null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Recognizers
{
	public class NumberRecognizerDefinition
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public List<SeparatorCombination> SeparatorCombinations { get; set; }
	}
}
