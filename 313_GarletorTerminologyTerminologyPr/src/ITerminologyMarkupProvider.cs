using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// A terminology provider that finds where in the searched text each hit occurs.
    /// </summary>
    public interface ITerminologyMarkupProvider : ITerminologyProvider
    {
        /// <summary>
        /// Searches like <see cref="ITerminologyProvider.Search"/> and returns each hit with its spans in the text.
        /// </summary>
        IList<SearchMarkupResult> SearchAndMarkup(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired);
    }
}
