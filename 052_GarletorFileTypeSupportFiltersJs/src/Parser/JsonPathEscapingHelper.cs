/*
 * Wraps JSON path segments that contain `*`, `@` or `$` in bracket-quote notation so they are read
 * as literal names. A single regex finds such segments, either at the start of the path or after a
 * dot. `EscapeIfNeeded` then rebuilds the string, copying unmatched text as is and replacing each
 * match.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Json.Parser
{
    /// <summary>
    /// Contains methods for escaping json paths
    /// </summary>
    internal static class JsonPathEscapingHelper
    {
        /// <summary>
        /// A run of letters, digits and the three symbols that holds at least one symbol, so plain
        /// names like `abc` never match.
        /// </summary>
        private const string WordToReplace = @"[a-zA-Z0-9*@$]*[*@$][a-zA-Z0-9*@$]*";

        private static readonly Regex SequenceToEscape =
                new Regex(
                    @"(^" + WordToReplace + "$)|" +
                    @"(^" + WordToReplace + @"(?=[.[]))|" +
                    @"(\." + WordToReplace + "$)|" +
                    @"(\." + WordToReplace + @"(?=[.[]))");

        /// <summary>
        /// Encloses part of the json path within <c>['']</c> if it has any of the symbols
        /// </summary>
        public static string EscapeIfNeeded(string path)
        {
            var matches = SequenceToEscape.Matches(path);
            if (matches.Count == 0)
                return path;

            var stringBuilder = new StringBuilder();
            var lastIndex = 0;

            foreach (Match match in matches)
            {
                // A lone `$` at position 0 is the root marker and is skipped, so `$.a` stays
                // unchanged; it is still copied later because `lastIndex` stays at 0.
                if (match.Index == 0 && match.Value.Trim('.') == "$")
                    continue;

                if (match.Index > lastIndex)
                    stringBuilder.Append(path.Substring(lastIndex, match.Index - lastIndex));

                // The match includes its leading dot, which is trimmed away because the brackets
                // replace it: `a.b*c.d` matches `.b*c` and becomes `a['b*c'].d`.
                stringBuilder.Append("['" + match.Value.Trim('.') + "']");

                lastIndex = match.Index + match.Length;
            }

            if (lastIndex < path.Length)
                stringBuilder.Append(path.Substring(lastIndex, path.Length - lastIndex));

            return stringBuilder.ToString();
        }
    }
}
