using Newtonsoft.Json;
using OpenAI.Provider.API.Models;

namespace OpenAI.Provider.API.Interfaces
{
    /// <summary>
    /// A reply that either succeeded or carries an error.
    /// </summary>
    public interface IBaseResponse
    {
        [JsonProperty("error")] ErrorResponse Error { get; set; }
        [JsonIgnore] bool Successful { get; }
    }
}
