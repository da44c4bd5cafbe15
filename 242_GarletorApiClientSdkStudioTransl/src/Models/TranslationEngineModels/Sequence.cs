using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels
{
    /// <summary>
    /// The sequence of types in which the resouce will be used by the engine.
    /// </summary>
    public class Sequence
    {
        /// <summary>
        /// List of resource types in order in which they should appear for selection in UI only if NOT ordered for translation.
        /// E.g. MT,TM,TB.
        /// </summary>
        [JsonProperty("MT", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> MT { get; set; }
        /// <summary>
        /// List of resource types in order in which they should appear for selection in UI only if ordered for translation.
        /// E.g. TM,MT,TB.
        /// </summary>
        [JsonProperty("TM", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> TM { get; set; }
    }
}
