using Newtonsoft.Json;

#nullable enable
namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    /// Sent nested under "properties" in the add request.
    /// </summary>
    public class DocumentProperties
    {
        /// <summary>
        /// Gets or sets the name of the file the IDocument was created from. Describes the original file type only and does not affect the
        /// document contents.
        /// </summary>
        [JsonProperty(PropertyName = "filename", ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string? FileName { get; set; }

        /// <summary>
        /// Gets or sets the origin of the file.
        /// </summary>
        [JsonProperty(PropertyName = "origin", ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
        public string? Origin { get; set; }
    }
}
