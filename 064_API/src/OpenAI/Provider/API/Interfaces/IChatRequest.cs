/*
 * Describes the body of a chat request as Newtonsoft.Json sees it: each property is written under
 * the name in its JsonProperty attribute, and the conversation goes in Messages, not in a single
 * prompt string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using OpenAI.Provider.API.Models;

namespace OpenAI.Provider.API.Interfaces
{
    public interface IChatRequest
    {
        [JsonProperty("messages")] IList<ChatMessage> Messages { get; set; }
        [JsonProperty("max_tokens")] int? MaxTokens { get; set; }
        /// <summary>
        /// These floats are non-nullable, so each carries a value even when never set.
        /// </summary>
        [JsonProperty("top_p")] float TopP { get; set; }
        [JsonProperty("temperature")] float Temperature { get; set; }
        [JsonProperty("presence_penalty")] float PresencePenalty { get; set; }
        [JsonProperty("frequency_penalty")] float FrequencyPenalty { get; set; }
        [JsonProperty("model")] string Model { get; set; }
        [JsonProperty("n")] int? N { get; set; }
        /// <summary>
        /// Context is left out of the JSON.
        /// </summary>
        [JsonIgnore] ITranslationContext Context { get; set; }
    }
}
