/*
 * Describes a chat reply as read from JSON. Choices are ChatChoiceResponse items, unlike the
 * completion reply.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using OpenAI.Provider.API.Models;

namespace OpenAI.Provider.API.Interfaces
{
    public interface IChatResponse : IChoiceResponse, IBaseResponse
    {
        [JsonProperty("choices")] List<ChatChoiceResponse> Choices { get; set; }
        [JsonProperty("usage")] UsageResponse Usage { get; set; }
        /// <summary>
        /// CreatedAt binds to the JSON key "created" and is held as an int.
        /// </summary>
        [JsonProperty("created")] int CreatedAt { get; set; }
        [JsonProperty("id")] string Id { get; set; }
        [JsonProperty("model")] string Model { get; set; }
    }
}
