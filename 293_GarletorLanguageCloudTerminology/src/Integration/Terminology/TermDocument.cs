/*
 * JSON form of one matched term with its score, concept, language and termbase ids, its
 * attributes, and its synonyms grouped by string key into nested TermDocument lists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{
	public class TermDocument
	{
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		/// <summary>
		/// Score and TermText are public fields rather than properties; Json.NET still maps them
		/// through their JsonProperty names.
		/// </summary>
		[JsonProperty(PropertyName = "score")]
		public float Score;

		[JsonProperty(PropertyName = "conceptId")]
		public string ConceptId { get; set; }

		[JsonProperty(PropertyName = "languageId")]
		public string LanguageId { get; set; }

		[JsonProperty(PropertyName = "termbaseId")]
		public string TermbaseId { get; set; }

		[JsonProperty(PropertyName = "termText")]
		public string TermText;

		[JsonProperty(PropertyName = "synonyms")]
		public Dictionary<string, List<TermDocument>> Synonyms { get; set; }

		[JsonProperty(PropertyName = "attributes")]
		public List<BasicAttribute> Attributes { get; set; }
	}
}
