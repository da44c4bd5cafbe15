using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{
	/// <summary>
	/// One page of a term search: the terms found and how many there are in all.
	/// </summary>
	public class ListTermsResponse
	{
		[JsonProperty(PropertyName = "totalCount")]
		public int TotalCount { get; set; }

		[JsonProperty(PropertyName = "terms")]
		public List<Term> Terms { get; set; } = new List<Term>();
	}
}
