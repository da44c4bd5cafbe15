using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;
using System.Collections.Generic;

#nullable enable
namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    /// Request body for adding a document, serialised as JSON. Null properties are written
    /// explicitly instead of being left out.
    /// </summary>
    public class DocumentFile
    {
        public DocumentFile()
        {
            // Defaults to an empty list, so a new instance serialises an empty array instead of
            // null.
            DependencyFiles = new List<DependencyFile>();
        }

        /// <summary>
        /// Gets or sets the new id of the saved document (GUID as string) 
        /// </summary>
        [JsonProperty(PropertyName = "id", ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string? Id { get; set; }

        /// <summary>
        /// Gets or sets the content of this document, serialized as JSON.
        /// </summary>
        [JsonProperty(PropertyName = "docJSON", ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string? DocJson { get; set; }

        /// <summary>
        /// Gets or sets the properties of the originating file of this document.
        /// </summary>
        [JsonProperty(PropertyName = "properties", ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public DocumentProperties? Properties { get; set; }

        /// <summary>
        /// Gets or sets the dependency files
        /// </summary>
        [JsonProperty(PropertyName = "dependencyFiles", ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public List<DependencyFile>? DependencyFiles { get; set; }
    }
}
