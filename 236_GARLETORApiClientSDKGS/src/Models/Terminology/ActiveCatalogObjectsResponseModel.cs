/*
 * Wraps the active catalog objects under the JSON key activeCatalogObjects.
 */
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    public class ActiveCatalogObjectsResponseModel
    {
        /// <summary>
        /// If the key is missing, this property stays null.
        /// </summary>
        [JsonProperty("activeCatalogObjects")]
        public ActiveCatalogObjects ActiveCatalogObjects { get; set; }
    }
}
