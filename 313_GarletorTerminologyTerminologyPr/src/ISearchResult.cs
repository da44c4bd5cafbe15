/*
 * One search hit: an id, the matched text, an integer score and its language.
 */
namespace Garletor.Terminology.TerminologyProvider.Core 
{ 
	public interface ISearchResult 
	{
		int Id { get; }
		string Text { get; }
		int Score { get; }
		ILanguage Language { get; }
	}
}
