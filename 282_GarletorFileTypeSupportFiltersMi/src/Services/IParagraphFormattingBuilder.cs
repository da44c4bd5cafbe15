/*
 * Builds paragraph formatting text from a list of markup entities when such formatting is present.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    using System.Collections.Generic;
    using Infrastructure.MarkupReader;

    internal interface IParagraphFormattingBuilder
    {
        string GetParagraphFormattingIfExists(IList<Entity> entities);
    }
}
