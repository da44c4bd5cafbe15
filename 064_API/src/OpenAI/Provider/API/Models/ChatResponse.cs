using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using OpenAI.Provider.API.Interfaces;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// A chat completions reply; its choice is the content of the first answer.
    /// </summary>
    public class ChatResponse : BaseResponse, IChatResponse
    {
        public List<ChatChoiceResponse> Choices { get; set; }
        public UsageResponse Usage { get; set; }
        public int CreatedAt { get; set; }
        public string Id { get; set; }
        public string Model { get; set; }

        [JsonIgnore] public string Choice => Choices?.FirstOrDefault()?.Message?.Content;
    }
}
