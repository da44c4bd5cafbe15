/*
 * Holds the currency formats of a currency recognizer. A null list is left out of the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Recognizers
{
	public class CurrencyRecognizerDefinition 
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public List<CurrencyFormat> CurrencyFormats { get; set; }
	}
}
