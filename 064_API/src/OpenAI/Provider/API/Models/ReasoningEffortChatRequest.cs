using System.Collections.Generic;
using Newtonsoft.Json;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// A chat completions request to a reasoning model, which takes an effort and a verbosity instead of a temperature.
    /// </summary>
    public class ReasoningEffortChatRequest
    {
        [JsonProperty("messages")] public IList<ChatMessage> Messages { get; set; }
        [JsonProperty("model")] public string Model { get; set; }
        [JsonProperty("reasoning_effort")] public string ReasoningEffort { get; set; }
        [JsonProperty("verbosity", NullValueHandling = NullValueHandling.Ignore)] public string VerbosityLevel { get; set; }
    }
}
