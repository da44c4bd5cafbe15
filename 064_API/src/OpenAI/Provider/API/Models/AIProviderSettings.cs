using System.Collections.Generic;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// The provider's settings file: its prompts and how translations are asked for and shown.
    /// </summary>
    public class AIProviderSettings
    {
        public AIProviderSettings()
        {
            Prompts = new List<ModelPrompt>();
            IncludeTags = true;
            UseCachedResults = true;
            IgnoreTranslated = true;
        }

        public List<ModelPrompt> Prompts { get; set; }
        public bool AutoTranslate { get; set; }
        public bool UseTerminologyProvider { get; set; }
        public bool UseCachedResults { get; set; }
        public bool IncludeTags { get; set; }
        public int TranslationMatchValue { get; set; }
        public bool IncludeTranslation { get; set; }
        public bool IgnoreTranslated { get; set; }
        public string VisualTagType { get; set; }
        public bool DisplayComparison { get; set; }
    }
}
