/*
 * Returns a list of term documents with a total count.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class ListTermsResponse
	{
		public int TotalCount { get; set; }
		public List<TermDocument> Terms { get; set; }
	}
}
