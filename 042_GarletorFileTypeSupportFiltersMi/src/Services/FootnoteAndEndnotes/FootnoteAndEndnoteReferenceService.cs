using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.FootnoteAndEndnotes
{
    /// <summary>
    /// A reference to a footnote or endnote in a paragraph: it becomes a placeholder that keeps
    /// its markup (written again as it was), and the paragraphs of the note follow the paragraph
    /// as its sub-paragraphs. With w:customMarkFollows, the note is marked by the symbol after the
    /// reference instead of its number.
    /// </summary>
    internal class FootnoteAndEndnoteReferenceService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public FootnoteAndEndnoteReferenceService(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public virtual void ProcessFootnoteOrEndnoteEntity(IFootnoteAndEndnoteParserContext noteContext, Entity entity)
        {
            if (entity.IsEndTag())
            {
                return;
            }

            var id = entity.GetAttributeValue("w:id");
            var customMark = entity.GetAttributeByName("w:customMarkFollows");
            noteContext.IsCustomMark = !customMark.IsEmpty() && customMark.GetBooleanValue() == true;

            var placeholder = _garletorFrameworkService.CreatePlaceholder(entity.ToString());
            placeholder.Properties.DisplayText = entity.LocalName;
            placeholder.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
            placeholder.Properties.SetMetaData("TagType", entity.LocalName);
            _docxParserContext.AddElementInCurrentContainer(placeholder);

            _docxParserContext.AddSubparagraphUnits(noteContext.FindById(id));
        }
    }
}
