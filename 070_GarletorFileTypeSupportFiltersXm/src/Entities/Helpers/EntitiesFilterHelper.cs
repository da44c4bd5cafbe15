/*
 * Strips entity declarations from DTD text: first those with a SYSTEM identifier, then internal
 * ones whose quoted value does not begin with a numeric character reference such as &#160;.
 */
using System;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Entities.Helpers
{
    public static class EntitiesFilterHelper
    {
        public static string FilterDtdContent(string dtdContent)
        {
            string pattern1 = @"<!ENTITY\s+[^\s]+\s+SYSTEM\s*[""']([^""']*)[""'].*?>";
            string clearPattern = @"<!ENTITY\s+\w+\s+""(?!&#\d+;).*?[^""]"".*?>";

            var cleaned = Regex.Replace(dtdContent, pattern1, string.Empty, RegexOptions.IgnoreCase).Trim();
            return Regex.Replace(cleaned, clearPattern, string.Empty, RegexOptions.IgnoreCase).Trim();
        }
    }
}
