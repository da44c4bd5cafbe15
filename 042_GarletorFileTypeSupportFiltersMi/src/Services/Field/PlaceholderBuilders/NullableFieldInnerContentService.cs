/*
 * Implements IFieldInnerContentService with methods that do nothing, so callers can use it where
 * no inner field content should be extracted or inserted.
 */
using System;

using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    internal class NullableFieldInnerContentService : IFieldInnerContentService
    {
        public void InsertExtractedContentBefore(Func<Entity, bool> entityOfType)
        {
        }
        public void InsertExtractedContent()
        {
        }
        public void CreateSubParagraphUnitstForHyperlinkInstruction(bool fieldContentIsHidden)
        {
        }
    }
}
