/*
 * Pairs a source term occurrence with its translation term documents.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class TermMatch
	{
		public TermDocumentOccurrence Source { get; set; }
		public List<TermDocument> Translations { get; set; }
	}
}
