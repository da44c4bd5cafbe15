/*
 * Keeps a stack of inline fonts for the paragraph being written and writes the current font as MIF
 * Font entities only after it changes. PushFormatting stores a clone of the font, filled out with
 * missing properties from the current formatting and the font catalog. Push and pop both clear the
 * written flag, so the next WriteCurrentFontIfNeeded emits the font once and sets the flag again.
 * A font whose tag is not empty is preceded by a Font entity with an empty tag, to clear inherited
 * inline formatting. WritePlaceholderFont writes a given font for one placeholder without leaving
 * it on the stack.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer
{
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;

    internal class FormattingWriterService
    {
        private readonly FormattingWriterContext _formattingWriterContext;
        private readonly FontWriterService _fontWriterService;
        private readonly EntityWriter _entityWriter;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public FormattingWriterService
            (FormattingWriterContext formattingWriterContext, 
            FontWriterService fontWriterService, 
            EntityWriter entityWriter, 
            MifObjectModelContext mifObjectModelContext)
        {
            _formattingWriterContext = formattingWriterContext;
            _fontWriterService = fontWriterService;
            _entityWriter = entityWriter;
            _mifObjectModelContext = mifObjectModelContext;
        }

        public void PushFormatting(Font font)
        {
            // Cloning keeps the caller's font unchanged while missing properties are filled in.
            var fontWithMissingPropertiesApplied = font.Clone();
            fontWithMissingPropertiesApplied.ApplyMissingPropertiesOnly(_formattingWriterContext.CurrentFormatting, _mifObjectModelContext.FontCatalog);
            // A null FTag becomes an empty string, so WriteCurrentFont treats the font as untagged
            // and skips the clearing entity.
            if (fontWithMissingPropertiesApplied.FTag == null)
            {
                fontWithMissingPropertiesApplied.FTag = string.Empty;
            }

            _formattingWriterContext.InlineFormattingInParagraph.Push(fontWithMissingPropertiesApplied);

            _formattingWriterContext.CurrentFontWasWritten = false;
        }

        public void PopFormatting()
        {
            _formattingWriterContext.InlineFormattingInParagraph.Pop();
            _formattingWriterContext.CurrentFontWasWritten = false;
        }

        /// <summary>
        /// Call this before writing content. Repeated calls between two pushes or pops write
        /// nothing more.
        /// </summary>
        public void WriteCurrentFontIfNeeded()
        {
            if (_formattingWriterContext.CurrentFontWasWritten)
            {
                return;
            }

            var current = _formattingWriterContext.CurrentFormatting;

            WriteCurrentFont(current);

            _formattingWriterContext.CurrentFontWasWritten = true;
        }

        private void WriteCurrentFont(Font current)
        {
            // The clearing entity is skipped only for an empty tag. A null current formatting also
            // passes this test, because null differs from "", so in that case only the clearing
            // entity is written.
            if (current?.FTag != string.Empty)
            {
                WriteFontWithEmptyFTagToClearInheritedInlineFormatting();
            }

            if (current != null)
            {
                _fontWriterService.WriteEntitiesFor(current);
            }
        }

        private void WriteFontWithEmptyFTagToClearInheritedInlineFormatting()
        {
            // This writes a Font collection holding only an empty quoted FTag.
            _entityWriter.WriteCollectionStartTag("Font");
            _entityWriter.WriteQuotedLeafTagFollowedByNewLine("FTag", string.Empty);
            _entityWriter.WriteCollectionEndTagWithComment("Font");
        }

        public void WritePlaceholderFont(Font font)
        {
            if (font != null)
            {
                // The font is written right away, whatever the written flag says, and then popped.
                // The pop clears the flag, so the surrounding font is written again before the
                // text that follows. A null font falls back to writing the current font if needed.
                PushFormatting(font);
                WriteCurrentFont(_formattingWriterContext.CurrentFormatting);
                PopFormatting();

                return;
            }

            WriteCurrentFontIfNeeded();
        }
    }
}
