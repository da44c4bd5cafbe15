/*
 * Turns a tile link into an href value, expanding environment variables written as %NAME%.
 */
using System;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    internal static class LinkHelper
    {
        public static string FormatUri(string uri)
        {
            // Null or empty links become '#', so the anchor still has a target.
            if (string.IsNullOrEmpty(uri))
            {
                return "#";
            }

            // Catch well-formed uris

            if (Uri.IsWellFormedUriString(uri, UriKind.RelativeOrAbsolute))
            {
                return ExpandVariables(uri);
            }

            return ExpandVariables(uri);
        }

        static string ExpandVariables(string uri)
        {
            return Environment.ExpandEnvironmentVariables(uri);
        }
    }
}
