using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    internal interface IAbstractMarkupDataExtractorService
    {
        /// <summary>
        /// The markup of a cell's plain text: its text, with the hyphens Excel escapes as placeholders.
        /// </summary>
        List<IAbstractMarkupData> GetMarkupDataElementsFromText(string text);
    }
}
