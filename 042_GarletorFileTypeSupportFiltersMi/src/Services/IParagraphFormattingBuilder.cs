/*
 * Gets paragraph formatting text from a list of entities, if such formatting exists.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal interface IParagraphFormattingBuilder
    {
        string GetParagraphFormattingIfExists(IList<Entity> entities);
    }
}
