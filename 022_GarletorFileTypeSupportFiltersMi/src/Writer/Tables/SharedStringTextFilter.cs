using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    /// <summary>
    /// The plain text of a shared string item (si) as the part holds it: the text of its t
    /// elements, whatever their prefix, without its phonetic runs (rPh), with the XML escapes
    /// resolved, as a column name or a pivot field name needs it.
    /// </summary>
    internal class SharedStringTextFilter
    {
        private static readonly Regex PhoneticRunPattern = new Regex(@"<(?:\w+:)?rPh\b.*?</(?:\w+:)?rPh>", RegexOptions.Singleline | RegexOptions.Compiled);
        private static readonly Regex TextPattern = new Regex(@"<(?:\w+:)?t(?:\s[^>]*)?>(.*?)</(?:\w+:)?t>", RegexOptions.Singleline | RegexOptions.Compiled);

        public string GetText(string sharedStringItem)
        {
            if (string.IsNullOrEmpty(sharedStringItem))
            {
                return string.Empty;
            }

            var withoutPhoneticRuns = PhoneticRunPattern.Replace(sharedStringItem, string.Empty);
            return WebUtility.HtmlDecode(string.Concat(TextPattern.Matches(withoutPhoneticRuns).Cast<Match>().Select(match => match.Groups[1].Value)));
        }
    }
}
