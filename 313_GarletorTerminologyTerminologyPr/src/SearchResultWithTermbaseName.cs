namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Search hit that names the termbase it came from, for providers that search several.
    /// </summary>
    public class SearchResultWithTermbaseName : SearchResult
    {
        public string TermbaseName { get; set; }
    }
}
