/*
 * Wraps the list of TermMatch results returned under the termMatches JSON key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{
	public class TermsLookupResponse
	{
		[JsonProperty(PropertyName = "termMatches")]
		public List<TermMatch> TermMatches { get; set; }
	}
}
