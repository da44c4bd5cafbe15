using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels
{
    /// <summary>
    /// Since many of the resources that require the owner's ID have a variety of owners make 
    /// this nested resource to be kind of polymorfyc.
    /// </summary>
    public class CopyModel
    {
        /// <summary>
        /// The type of user. It will be "account", if the owner is the current user, 
        /// otherwise it could be context, if the owner is accessible via context.
        /// </summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// The ID of the owner.
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
    }
}
