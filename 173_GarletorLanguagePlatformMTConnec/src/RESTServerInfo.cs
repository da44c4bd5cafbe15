using System.Collections.Generic;
using Garletor.LanguagePlatform.MTConnectors.WelleTix.Proxy;

namespace Garletor.LanguagePlatform.MTConnectors.WelleTix
{
    /// <summary>
    /// Represents information about a WelleTix server.
    /// </summary>
    class RESTServerInfo : ServerInfo
    {
        /// <summary>
        /// Initializes an instance of the RESTServerInfo class.
        /// </summary>
        public RESTServerInfo()
        {
            // The property has no setter, so the list is created here once; callers fill it in
            // place, and it starts empty rather than null.
            LanguagePairDomains = new List<LWLanguagePairDomain>();
        }

        /// <summary>
        /// Supported language pairs and domains.
        /// </summary>
        public IList<LWLanguagePairDomain> LanguagePairDomains { get; }
    }
}
