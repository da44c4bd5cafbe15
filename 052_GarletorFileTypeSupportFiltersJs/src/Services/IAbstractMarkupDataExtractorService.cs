/*
 * Contract for turning a text string into a list of markup data elements.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
    internal interface IAbstractMarkupDataExtractorService
    {
        List<IAbstractMarkupData> GetMarkupDataElementsFromText(string text);
    }
}
