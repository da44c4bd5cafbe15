/*
 * Declares how extracted field content is placed: either before entities picked by a predicate or
 * without a given position, and how hyperlink-instruction sub paragraph units are built with a
 * flag for hidden field content.
 */
using System;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    internal interface IFieldInnerContentService
	{
        void InsertExtractedContentBefore(Func<Entity, bool> entityOfType);

        void InsertExtractedContent();

        void CreateSubParagraphUnitstForHyperlinkInstruction(bool fieldContentIsHidden);
    }
}
