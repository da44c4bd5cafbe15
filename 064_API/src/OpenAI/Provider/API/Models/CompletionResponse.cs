using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using OpenAI.Provider.API.Interfaces;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// A completions reply; its choice is the text of the first answer.
    /// </summary>
    public class CompletionResponse : BaseResponse, ICompletionResponse
    {
        public string Model { get; set; }
        public List<ChoiceResponse> Choices { get; set; }
        public UsageResponse Usage { get; set; }
        public int CreatedAt { get; set; }
        public string Id { get; set; }

        [JsonIgnore] public string Choice => Choices?.FirstOrDefault()?.Text;
    }
}
