/*
 * Adds one Choice string per reply that JSON serialization ignores.
 */
using Newtonsoft.Json;

namespace OpenAI.Provider.API.Interfaces
{
    public interface IChoiceResponse : IBaseResponse
    {
        [JsonIgnore] string Choice { get; }
    }
}
