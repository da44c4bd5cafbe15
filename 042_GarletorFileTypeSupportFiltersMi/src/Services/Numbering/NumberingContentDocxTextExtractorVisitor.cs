/*
 * Extracts text like the base docx visitor, but also appends the text equivalent of
 * numbering-level placeholders.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Numbering
{
    class NumberingContentDocxTextExtractorVisitor : DocxTextExtractorVisitor
    {
        public override void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            // The base handling runs first, so any text it adds comes before the level text.
            base.VisitPlaceholderTag(tag);
            VisitNumberingPlaceholder(tag);
        }

        private void VisitNumberingPlaceholder(IPlaceholderTag tag)
        {
            // Only an exact "lvlIndex" display text matches.
            if (tag.TagProperties.DisplayText == "lvlIndex")
            {
                TextContentBuilder.Append(tag.Properties.TextEquivalent);
            }
        }
    }
}
