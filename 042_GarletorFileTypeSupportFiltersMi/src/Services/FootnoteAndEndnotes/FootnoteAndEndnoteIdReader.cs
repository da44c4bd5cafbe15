/*
 * Tracks the w:id of the current footnote or endnote element in the parser context, storing it on
 * a start or empty tag and clearing it to null on an end tag.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.FootnoteAndEndnotes
{
    using Core.Infrastructure.MarkupReader;
    using Context;

    internal class FootnoteAndEndnoteIdReader
    {
        public virtual void HandleTag(IFootnoteAndEndnoteParserContext footnoteAndEndnoteParserContext, Entity entity)
        {
            if (entity.IsStartOrEmptyTag())
            {
                var idAttribute = entity.GetAttributeByName("w:id");
                // A tag with an empty w:id returns early, so whatever id the context already holds
                // stays in place.
                if (idAttribute.IsEmpty())
                {
                    return;
                }
                footnoteAndEndnoteParserContext.SetId(idAttribute.Value);
            }
            else if (entity.EntityType == EntityType.EndTag)
            {
                footnoteAndEndnoteParserContext.SetId(null);
            }
        }
    }
}
