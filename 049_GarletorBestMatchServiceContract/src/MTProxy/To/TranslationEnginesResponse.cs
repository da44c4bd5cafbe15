using Newtonsoft.Json;
using Garletor.BestMatchService.Contracts.Translation;
using System.Collections.Generic;

namespace Garletor.BestMatchService.Contracts.MTProxy.To
{
    /// <summary>
    /// Represents the attributes returned in a response for requesting translation engine.
    /// </summary>
    public class TranslationEngineResponse
    {
        /// <summary>
        /// Null when the response has no "translationEngine" key.
        /// </summary>
        public TranslationEngineContract TranslationEngine
        {
            get; set;
        }
    }

    /// <summary>
    /// Represents the attributes returned in a response for requesting translation engines.
    /// </summary>
    public class TranslationEnginesResponse
    {
        /// <summary>
        /// Null, rather than empty, when the response omits the items key.
        /// </summary>
        public IList<TranslationEngineContract> Items
        {
            get; set;
        }
    }
}
