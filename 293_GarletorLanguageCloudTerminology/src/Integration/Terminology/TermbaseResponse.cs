/*
 * Wraps the list of LCTermbase entries returned under the termbases JSON key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{
	public class TermbaseResponse
	{
		[JsonProperty(PropertyName = "termbases")]
		public List<LCTermbase> Termbases { get; set; }
	}
}
