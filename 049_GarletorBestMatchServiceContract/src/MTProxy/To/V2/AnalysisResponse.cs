using Garletor.BestMatchService.Contracts.Translation;
using System.Collections.Generic;

namespace Garletor.BestMatchService.Contracts.MTProxy.To.V2
{
    /// <summary>
    /// Represents the attributes returned in a response for a text analysis request.
    /// </summary>
    public class AnalysisResponse
    {
        /// <summary>
        /// Null when the key is absent; check before enumerating.
        /// </summary>
        public IList<AnalysisResultContract> Results
        {
            get; set;
        }
    }
}
