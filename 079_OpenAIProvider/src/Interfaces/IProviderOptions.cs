/*
 * Contract for per-use provider options: chosen prompt and connection, result caching, terminology
 * lookup, translation memory matching, and whether existing translations are included or skipped.
 */
using OpenAI.Provider.API.Models;

namespace OpenAI.Provider.Interfaces
{
    public interface IProviderOptions
    {
        ModelPrompt Prompt { get; set; }
        ModelConnection Connection { get; set; }
        bool UseCachedResults { get; set; }

        #region Terminology provider

        bool UseTerminologyProvider { get; set; }
        string TermbaseUri { get; set; }
        int TermbaseSearchDepth { get; set; }

        #endregion

        #region Translation memory

        bool IncludeTags { get; set; }
        int TranslationMatchValue { get; set; }
        /// <summary>
        /// Read-only, unlike the other options, so callers cannot set it.
        /// </summary>
        string TranslationOriginType { get; }

        #endregion

        bool IncludeTranslation { get; set; }
        bool IgnoreTranslated { get; set; }
    }
}
