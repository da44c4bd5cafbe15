using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TellMe.ProviderApi
{
    /// <summary>
    /// Answers the "tell me" box's queries with suggested actions.
    /// </summary>
    public interface ISearchDataProvider
    {
        string Name { get; }

        Icon ProviderIcon { get; }

        /// <summary>
        /// The providers that answer the query.
        /// </summary>
        IEnumerable<ISearchDataProvider> GetProviderForQuery(string query);

        IEnumerable<ITellMeAction> SearchForSuggestion(string query);
    }
}
