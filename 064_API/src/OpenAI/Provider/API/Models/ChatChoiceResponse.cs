using Newtonsoft.Json;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// One answer of a chat completions reply.
    /// </summary>
    public class ChatChoiceResponse
    {
        [JsonProperty("index")] public int Index { get; set; }
        [JsonProperty("message")] public ChatMessage Message { get; set; }
        [JsonProperty("finish_reason")] public string FinishReason { get; set; }
    }
}
