/*
 * Describes a completion request for Newtonsoft.Json. The text goes in a single Prompt string,
 * where a chat request carries a list of messages.
 */
using Newtonsoft.Json;

namespace OpenAI.Provider.API.Interfaces
{
    public interface ICompletionRequest
    {
        [JsonProperty("prompt")] string Prompt { get; set; }
        [JsonProperty("max_tokens")] int? MaxTokens { get; set; }
        [JsonProperty("top_p")] float TopP { get; set; }
        [JsonProperty("n")] int? N { get; set; }
        [JsonProperty("temperature")] float Temperature { get; set; }
        [JsonProperty("presence_penalty")] float PresencePenalty { get; set; }
        [JsonProperty("frequency_penalty")] float FrequencyPenalty { get; set; }
        [JsonProperty("model")] string Model { get; set; }
        /// <summary>
        /// BestOf is the only field with no counterpart in the chat request.
        /// </summary>
        [JsonProperty("best_of")] int? BestOf { get; set; }
        /// <summary>
        /// Context stays out of the JSON.
        /// </summary>
        [JsonIgnore] ITranslationContext Context { get; set; }
    }
}
