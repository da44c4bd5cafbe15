using OpenAI.Provider.API.Interfaces;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// A completions request.
    /// </summary>
    public class CompletionRequest : ICompletionRequest
    {
        public string Prompt { get; set; }
        public int? MaxTokens { get; set; }
        public float TopP { get; set; } = 1;
        public int? N { get; set; } = 1;
        public float Temperature { get; set; }
        public float PresencePenalty { get; set; }
        public float FrequencyPenalty { get; set; }
        public string Model { get; set; }
        public int? BestOf { get; set; } = 1;
        public ITranslationContext Context { get; set; }
    }
}
