/*
 * Describes a completion reply as read from JSON, with choices typed as ChoiceResponse.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using OpenAI.Provider.API.Models;

namespace OpenAI.Provider.API.Interfaces
{
    public interface ICompletionResponse : IChoiceResponse, IBaseResponse
    {
        [JsonProperty("model")] string Model { get; set; }
        /// <summary>
        /// Choice comes from IChoiceResponse and is not bound to JSON.
        /// </summary>
        [JsonProperty("choices")] List<ChoiceResponse> Choices { get; set; }
        [JsonProperty("usage")] UsageResponse Usage { get; set; }
        [JsonProperty("created")] int CreatedAt { get; set; }
        [JsonProperty("id")] string Id { get; set; }
    }
}
