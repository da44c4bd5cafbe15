namespace MideLix.API.TranslationResources.Terminology.Search
{
    /// <summary>
    /// A term found by a search, with the id of its entry and its score.
    /// </summary>
    public class SearchResult
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public int Score { get; set; }

        public ILanguage Language { get; set; }
    }
}
