/*
 * A search result that also carries a list of markup positions within its text.
 */
using System.Collections.Generic;
namespace  Garletor.Terminology.TerminologyProvider.Core
{
	public interface ISearchMarkupResult : ISearchResult 
	{
		IList<IMarkupPosition> Positions { get; }
	}
}
