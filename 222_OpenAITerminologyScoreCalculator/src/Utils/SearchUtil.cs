/*
 * Prepares text for comparison. Null or blank input becomes empty; otherwise the text is composed
 * to Unicode FormC, trimmed, and lowercased with the invariant culture for Latin, Cyrillic, Greek,
 * Georgian and Armenian, while other scripts keep their case.
 */
namespace OpenAI.TerminologyScoreCalculator.Utils
{
    using OpenAI.TerminologyScoreCalculator.Models;
    using System.Text;

    public static class SearchUtil
    {
        public static string NormalizeSearchText(string text, ScriptType scriptType)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return string.Empty;
            }

            text = text.Normalize(NormalizationForm.FormC);
            text = text.Trim();

            switch (scriptType)
            {
                case ScriptType.Latin:
                case ScriptType.Cyrillic:
                case ScriptType.Greek:
                case ScriptType.Georgian:
                case ScriptType.Armenian:
                    text = text.ToLowerInvariant();
                    break;
            }

            return text;
        }
    }
}
