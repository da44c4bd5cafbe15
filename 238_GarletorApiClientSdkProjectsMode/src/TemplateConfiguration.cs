using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// The project template to create or update a project with.
    /// </summary>
    public class TemplateConfiguration
    {
        [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
    }
}
