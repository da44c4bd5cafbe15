/*
 * Turns a plain text into bilingual markup elements by handing it to the special characters
 * convertor, which returns the list; the service adds no step of its own, so the list's content
 * depends wholly on that convertor.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors.Converters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    internal class AbstractMarkupDataExtractorService : IAbstractMarkupDataExtractorService
    {
        private readonly SpecialCharactersConvertor _specialCharactersConvertor;

        public AbstractMarkupDataExtractorService(SpecialCharactersConvertor specialCharactersConvertor)
        {
            _specialCharactersConvertor = specialCharactersConvertor;
        }

        public List<IAbstractMarkupData> GetMarkupDataElementsFromText(string text)
        {
            return _specialCharactersConvertor.ConvertText(text);
        }
    }
}
