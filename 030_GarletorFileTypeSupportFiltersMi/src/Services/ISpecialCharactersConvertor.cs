/*
 * Converts one text string into a list of markup data items.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal interface ISpecialCharactersConvertor
    {
        List<IAbstractMarkupData> ConvertText(string text);
    }
}
