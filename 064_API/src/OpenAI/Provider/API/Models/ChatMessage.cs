using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// One message of a chat request or reply.
    /// </summary>
    public class ChatMessage
    {
        public enum ChatMessageRole
        {
            system,
            user,
            assistant
        }

        [JsonProperty("role")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ChatMessageRole MessageRole { get; set; }

        [JsonProperty("content")] public string Content { get; set; }
    }
}
