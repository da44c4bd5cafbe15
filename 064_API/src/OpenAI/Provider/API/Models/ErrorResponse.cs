using Newtonsoft.Json;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// An error the service or the client reports: a code and a message.
    /// </summary>
    public class ErrorResponse
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
    }
}
