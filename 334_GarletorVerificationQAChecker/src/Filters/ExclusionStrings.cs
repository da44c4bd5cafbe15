using System;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.Filters
{
    /// <summary>
    /// The strings of the exclusion settings: a source that holds one of them (as text, or as a regular expression
    /// when the settings say so, with or without case) is excluded, or only spared the untranslated or identical
    /// check when the settings restrict the strings to those.
    /// </summary>
    internal static class ExclusionStrings
    {
        public static bool Matches(string sourceText, ExclusionsSettings settings)
        {
            if (string.IsNullOrEmpty(sourceText) || settings.ExclusionStringValue == null)
            {
                return false;
            }
            foreach (var value in settings.ExclusionStringValue.Where(value => !string.IsNullOrEmpty(value)))
            {
                if (settings.ExclusionStringRegEx)
                {
                    try
                    {
                        if (Regex.IsMatch(sourceText, value, settings.ExclusionStringIgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None))
                        {
                            return true;
                        }
                    }
                    catch (ArgumentException)
                    {
                        // A pattern that is no regular expression excludes nothing.
                    }
                }
                else if (sourceText.IndexOf(value, settings.ExclusionStringIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the strings only spare segments from the untranslated or the identical check, not from all checks.
        /// </summary>
        public static bool AreRestricted(ExclusionsSettings settings)
        {
            return settings.ExclusionStringUntranslated || settings.ExclusionStringIdentical;
        }
    }
}
