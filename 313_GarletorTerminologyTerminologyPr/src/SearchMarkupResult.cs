using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Search hit with the spans of the searched text it was found at.
    /// </summary>
    public class SearchMarkupResult : SearchResult
    {
        public IList<MarkupPosition> Positions { get; set; } = new List<MarkupPosition>();
    }
}
