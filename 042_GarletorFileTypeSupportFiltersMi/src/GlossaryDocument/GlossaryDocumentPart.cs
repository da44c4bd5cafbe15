/*
 * Holds one glossary document part's name, type and extracted paragraph unit, and exposes that
 * unit's paragraph unit id.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.GlossaryDocument
{
    internal class GlossaryDocumentPart
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public IParagraphUnit ExtractedContent { get; set; }

        public string ParagraphUnitId()
        {
            // Gives an empty string when nothing was extracted, so callers need no null check.
            return ExtractedContent != null ? ExtractedContent.Properties.ParagraphUnitId.Id : string.Empty;
        }
    }
}
