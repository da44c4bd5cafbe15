/*
 * A search result that also carries the name of a termbase.
 */
namespace Garletor.Terminology.TerminologyProvider.Core 
{ 
	public interface ISearchResultWithTermbaseName : ISearchResult 
	{ 
		string TermbaseName { get; } 
	} 
} 
