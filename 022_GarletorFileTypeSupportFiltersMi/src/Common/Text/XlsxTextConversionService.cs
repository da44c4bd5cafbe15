/*
 * Converts worksheet text to and from its translatable form, using an EntityConversionService
 * together with line-break rules. Going forward, entities are converted first and CRLF is then
 * collapsed to LF. Going backward, every newline style is first normalized to CRLF and entities
 * are converted after that. Attribute values get no newline handling going forward, and going
 * backward each LF becomes the reference &#xA;. URI calls pass straight through.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

    internal class XlsxTextConversionService : ITextConversionService
    {
        private static readonly string Lf = "\n";
        private static readonly string Cr = "\r";
        private static readonly string CrLf = Cr+Lf;

        private readonly EntityConversionService _entityConversionService;

        public XlsxTextConversionService(EntityConversionService entityConversionService)
        {
            _entityConversionService = entityConversionService;
        }

        #region ITextConversionService Members

        public string ConvertForward(string textEntityValue)
        {
            var entityConversion = _entityConversionService.ForwardEntityConversion(textEntityValue);
            return ForwardReplaceNewlines(entityConversion);
        }

        private static string ForwardReplaceNewlines(string textEntityValue)
        {
            // Only CR LF pairs collapse here, so a lone CR is left as it is.
            return textEntityValue.Replace(CrLf, Lf);
        }

        public string ConvertBackward(string translatedText)
        {
            var replacedNewlines = BackwardReplaceNewlines(translatedText);
            return _entityConversionService.BackwardEntityConversion(replacedNewlines);
        }

        public virtual string ConvertForwardForAttributeValue(string text)
        {
            return _entityConversionService.ForwardEntityConversion(text);
        }

        public virtual string ConvertBackwardForAttributeValue(string text)
        {
            var convertedText = _entityConversionService.BackwardEntityConversion(text);
            return ReplaceLineFeed(convertedText);
        }

        public string ForwardUriConversion(string uri)
        {
            return _entityConversionService.ForwardUriConversion(uri);
        }

        public string BackwardUriConversion(string uri, string uriProtocolScheme = "")
        {
            return _entityConversionService.BackwardUriConversion(uri, "");
        }

        #endregion

        private static string BackwardReplaceNewlines(string translatedText)
        {
            // The order matters: collapsing CRLF first keeps pairs from being doubled. For
            // example, "a\r\nb\rc\n" becomes "a\r\nb\r\nc\r\n".
            return translatedText.Replace(CrLf, Lf).Replace(Cr, Lf).Replace(Lf, CrLf);
        }

        private static string ReplaceLineFeed(string convertedText)
        {
            // This runs after entity conversion, so the reference it inserts is not passed through
            // that conversion again.
            return convertedText.Replace(Lf, "&#xA;");
        }
    }
}
