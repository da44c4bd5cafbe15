/*
 * Requests a page of terms from the given termbases, located by StartIndex and PageSize. Leaving
 * SearchType unset gives NORMAL, its zero member.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class ListTermsRequest
	{
		public List<string> TermbasesIds { get; set; }
		public int PageSize { get; set; }
		public int StartIndex { get; set; }
		public string SourceLanguageId { get; set; }
		public string TargetLanguageId { get; set; }
		public string SearchText { get; set; }
		public SearchType SearchType { get; set; }
	}
}
