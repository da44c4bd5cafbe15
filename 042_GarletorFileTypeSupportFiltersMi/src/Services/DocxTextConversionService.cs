using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Converts the text of Word markup to the text shown for translation and back: character
    /// and entity references are resolved on the way in and escaped on the way out.
    /// </summary>
    internal class DocxTextConversionService : ITextConversionService
    {
        private readonly EntityConversionService _entityConversionService;

        public DocxTextConversionService(EntityConversionService entityConversionService)
        {
            _entityConversionService = entityConversionService;
        }

        public virtual string ConvertForward(string textEntityValue) => _entityConversionService.ForwardEntityConversion(textEntityValue);

        public virtual string ConvertBackward(string translatedText) => _entityConversionService.BackwardEntityConversion(translatedText);

        public virtual string ConvertForwardForAttributeValue(string text) => _entityConversionService.ForwardEntityConversion(text);

        public virtual string ConvertBackwardForAttributeValue(string text) => _entityConversionService.BackwardEntityConversionInAttributes(text);

        public virtual string ForwardUriConversion(string uri) => _entityConversionService.ForwardUriConversion(uri);

        public virtual string BackwardUriConversion(string uri, string uriProtocolScheme = "") => _entityConversionService.BackwardUriConversion(uri, uriProtocolScheme);
    }
}
