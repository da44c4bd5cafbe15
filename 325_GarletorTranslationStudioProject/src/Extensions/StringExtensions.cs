/*
 * Adds a culture- or case-aware substring test to strings: it rejects a null substring or an
 * undefined comparison value, then reports whether IndexOf finds a match.
 */
using System;

namespace Garletor.TranslationStudio.ProjectManagement.Extensions
{
    public static class StringExtensions
    {
        public static bool Contains(this string str, string substring, StringComparison comp)
        {
            if (substring == null)
                throw new ArgumentNullException("substring", "substring cannot be null.");
            else if (!Enum.IsDefined(typeof(StringComparison), comp))
                throw new ArgumentException("comp is not a member of StringComparison",
                    "comp");

            // An empty substring gives index 0 and so true; a null str throws
            // NullReferenceException here. For example, "Hello" with "ELL" and OrdinalIgnoreCase
            // yields index 1, so true.
            return  str.IndexOf(substring, comp) >= 0;
        }
    }
}
