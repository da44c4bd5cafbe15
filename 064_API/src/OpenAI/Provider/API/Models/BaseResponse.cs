using Newtonsoft.Json;
using OpenAI.Provider.API.Interfaces;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// A reply that succeeded unless it carries an error.
    /// </summary>
    public class BaseResponse : IBaseResponse
    {
        [JsonProperty("error")] public ErrorResponse Error { get; set; }

        [JsonIgnore] public bool Successful => Error == null;
    }
}
