/*
 * Parser context that records a note id and returns the paragraph units held under a given id.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context
{
    using System.Collections.Generic;
    using FileTypeSupport.Framework.BilingualApi;

    internal interface IFootnoteAndEndnoteParserContext
    {
        void SetId(string id);
        List<IParagraphUnit> FindById(string id);
        int ParagraphUnitsCount { get; }
    }
}
