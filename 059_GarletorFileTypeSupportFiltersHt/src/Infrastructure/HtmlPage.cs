using System.IO;
using System.Text;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure
{
    /// <summary>
    /// Reads a page in its encoding: the one its byte order mark names, else the one the sniffer found (the charset of
    /// its meta element), else UTF-8.
    /// </summary>
    internal static class HtmlPage
    {
        public static string Read(string filePath, Codepage detected, out Encoding encoding)
        {
            var fallback = detected != null && detected.IsValid && detected.IsSupported ? detected.Encoding : new UTF8Encoding(false);
            using (var reader = new StreamReader(filePath, fallback, true))
            {
                var text = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
                return text;
            }
        }
    }
}
