/*
 * At the end of numPr, asks the numbering content service to build a paragraph unit and keeps the
 * result only when one was created. It then clears the numbering properties that were gathered
 * while numPr was open, so the next numPr starts empty.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class NumberingPropertiesEndRoute : IRoute<Entity>
    {
        private readonly NumberingContentService _numberingContent;
        private readonly NumberingParserContext _context;

        public NumberingPropertiesEndRoute(NumberingContentService numberingContent, NumberingParserContext context)
        {
            _numberingContent = numberingContent;
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            // Every numPr tag that is not a start tag is claimed, so the closing tag is what
            // starts the build.
            return entity.LocalNameIs("numPr") && !entity.IsStartTag();
        }

        public void Handle(Entity entity)
        {
            var metadata = _numberingContent.CreateParagraphUnit();
            // No paragraph unit means there is no numbering content to keep.
            if (metadata.ParagraphUnit != null)
            {
                _context.ParagraphUnitsForNumberingContent.Add(metadata);
            }

            // The indentation level and num id are cleared after the build, even when no paragraph
            // unit was made, so values from one numPr cannot carry over into the next.
            _context.IndentationLevelProperty = null;
            _context.NumIdProperty = null;
        }
    }
}
