namespace Garletor.FileTypeSupport.Native.RegEx.WinUI
{
	using System;

	/// <summary>
	/// Provides a variety of common validations for a regex pattern.
	/// </summary>
	internal static class RegexPatternValidation
    {
        /// <summary>
        /// Validates that the specified <paramref name="text"/> doesn't contain a line break character.
        /// </summary>
        /// <param name="text">The pattern to be validated.</param>
        /// <returns><value>true</value> if the specified text doesn't contain a line break character (CR - \r, LF - \n); otherwise <value>false</value>.</returns>
        public static bool ValidateAbsenceOfLineBreakCharacter(string text)
        {
            // A backslash escapes n or r only when an odd number of backslashes comes before the
            // letter. So "\n" is rejected, while "\\n" (an escaped backslash, then n) is accepted.
            // The leading non-backslash or start anchor stops the match from beginning inside a
            // longer run of backslashes.
            return !System.Text.RegularExpressions.Regex.Match(text, @"([^\\]|^)\\(\\\\)*(n|r)").Success;
        }

        /// <summary>
        /// Validates that the specified <paramref name="pattern"/> is a regex pattern.
        /// </summary>
        /// <param name="pattern">The pattern to be validated.</param>
        /// <returns><value>true</value> if the specified <paramref name="pattern"/> is a valid regex pattern.</returns>
        /// <exception cref="ArgumentException">The specified <paramref name="pattern"/> is not a valid regex pattern.</exception>
        public static bool ValidateRegex(string pattern)
        {
            // Constructing the validator parses the pattern and throws ArgumentException when it
            // is invalid, so reaching the return means the pattern parsed.
            System.Configuration.RegexStringValidator validator = new System.Configuration.RegexStringValidator(pattern);
            return true;
        }
    }
}
