// Stand-in for the terminology engine's render engine (a renderer over a native engine that isn't here):
// InconsistencyLayout, the page that lists a term's inconsistent entries. It keeps the search and termbase objects it is
// given; generating the page fails as without the engine.
using Garletor.MultiTerm.Core.Search;
using Garletor.MultiTerm.Server.Interop;

namespace Garletor.MultiTerm.Core.RenderEngine
{
    public class InconsistencyLayout
    {
        private readonly IMultiTermSearch _search;
        private readonly MtCatalogServer _catalogServer;
        private readonly MtTermbase _termbase;

        public InconsistencyLayout(IMultiTermSearch search, MtCatalogServer catalogServer, MtTermbase termbase)
        {
            _search = search;
            _catalogServer = catalogServer;
            _termbase = termbase;
        }

        public string GenerateLayout(string cookie, string termbaseName, string term, int duplicateFilterId)
        {
            throw EngineNotInstalled.Error();
        }
    }
}
