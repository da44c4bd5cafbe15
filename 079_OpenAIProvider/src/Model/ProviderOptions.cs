/*
 * Holds the translation provider's settings. The constructor defaults include tags, use cached
 * results and leave terminology off, with termbase searches 200 deep returning up to 10 entries at
 * a minimum match of 70.
 */
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Interfaces;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents the options for the translation provider.
    /// </summary>
    public class ProviderOptions : IProviderOptions
    {
        public ProviderOptions()
        {
            IncludeTags = true;
            UseCachedResults = true;
            UseTerminologyProvider = false;
            // Connection and Prompt start as new objects rather than null, so their members can be
            // read at once.
            Connection = new ModelConnection();
            TermbaseUri = string.Empty;
            TermbaseSearchDepth = 200;
            TermbaseMaxResultCount = 10;
            TermbaseMinimumMatchValue = 70;
            TranslationMatchValue = 0;
            TranslationOriginType = "nmt";
            IncludeTranslation = false;
            IgnoreTranslated = true;
            Prompt = new ModelPrompt();
        }

        public ModelPrompt Prompt { get; set; }
        public ModelConnection Connection { get; set; }
        public bool UseCachedResults { get; set; }
        public bool UseTerminologyProvider { get; set; }
        public string TermbaseUri { get; set; }
        public int TermbaseSearchDepth { get; set; }
        public int TermbaseMaxResultCount { get; set; }
        public int TermbaseMinimumMatchValue { get; set; }
        public bool IncludeTags { get; set; }
        public int TranslationMatchValue { get; set; }
        /// <summary>
        /// Get-only, so the "nmt" set in the constructor cannot be changed afterwards.
        /// </summary>
        public string TranslationOriginType { get; }
        public bool IncludeTranslation { get; set; }
        public bool IgnoreTranslated { get; set; }
    }
}
