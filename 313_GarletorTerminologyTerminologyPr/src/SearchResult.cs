/*
 * One search hit: an Id, the matched text, a score, and its language held as any ILanguage.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class SearchResult 
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public int Score { get; set; }

        public ILanguage Language { get; set; }
    }
}
