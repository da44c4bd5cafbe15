/*
 * Returns the term matches for a lookup request.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class LookupTermsResponse
	{
		public List<TermMatch> TermMatches { get; set; }
	}
}
