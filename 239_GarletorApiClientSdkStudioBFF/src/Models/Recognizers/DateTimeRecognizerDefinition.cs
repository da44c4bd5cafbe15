/*
 * Holds the date and time pattern strings of a date-time recognizer, omitted from the JSON when
 * null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Recognizers
{
	public class DateTimeRecognizerDefinition
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public List<string> Patterns { get; set; }
	}
}
