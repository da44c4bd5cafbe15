namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Search hit with its spans that names the termbase it came from.
    /// </summary>
    public class SearchMarkupResultWithTermbaseName : SearchMarkupResult
    {
        public string TermbaseName { get; set; }
    }
}
