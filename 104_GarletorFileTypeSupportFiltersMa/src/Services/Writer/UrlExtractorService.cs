/*
 * Extracts the href of an a tag or the src of an img tag from raw tag text. Group 1 captures the
 * quote, so \1 requires the same closing quote, and group 2 holds the URL.
 */
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
    internal class UrlExtractorService : IUrlExtractorService
    {
        public string ExtractUrlFromLinkTag(string tagContent)
        {
            var match = Regex.Match(tagContent, "<a\\s+href=([\"'])(.*?)\\1");
            // With no match, group 2's Value is an empty string.
            return match.Groups[2].Value;
        }

        public string ExtractUrlFromImageTag(string tagContent)
        {
            var match = Regex.Match(tagContent, "<img\\s+src=([\"'])(.*?)\\1");
            return match.Groups[2].Value;
        }
    }
}
