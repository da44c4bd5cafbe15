/*
 * One term in one language, tied to its concept and termbase, with a Score and attribute values.
 * Score reads as 0 when the JSON lacks it.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class TermDocument
	{
		public string Id { get; set; }
		public string ConceptId { get; set; }
		public string ConceptHumanReadableId { get; set; }
		public string LanguageId { get; set; }
		public float Score { get; set; }
		public string TermbaseId { get; set; }
		public string TermText { get; set; }
		public List<TermDocumentAttribute> Attributes { get; set; }
	}
}
