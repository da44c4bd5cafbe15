/*
 * Holds a previous and a following Fragment. Either one may be null and is then left out of the
 * JSON, and a reference loop inside a Fragment makes serialization throw instead of being skipped.
 */
using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class FragmentContext
    {
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public Fragment Previous { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public Fragment Following { get; set; }

    }
}
