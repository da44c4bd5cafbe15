/*
 * Prepares translated text for XLSX XML. Every line break becomes CRLF, then XML special
 * characters are escaped with SecurityElement.Escape.
 */
using System;
using System.Security;
namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.WriterContentProcessors.Converters
{
    internal class XlsxTextConversionService
    {
        private static readonly string Lf = '\n'.ToString();
        private static readonly string Cr = '\r'.ToString();
        private static readonly string CrLf = Cr + Lf;

        public string ConvertBackward(string translatedText)
        {
            var replacedForLf = BackwardReplaceNewlines(translatedText);
            return SecurityElement.Escape(replacedForLf);
        }

        /// <summary>
        /// Order matters: CRLF and lone CR are first reduced to LF, so the final LF-to-CRLF step
        /// cannot double them. Example: "a\r\nb\rc\nd" becomes "a\nb\nc\nd", then
        /// "a\r\nb\r\nc\r\nd".
        /// </summary>
        private static string BackwardReplaceNewlines(string translatedText) =>
            translatedText
                .Replace(CrLf, Lf)
                .Replace(Cr, Lf)
                .Replace(Lf, CrLf);
    }
}
