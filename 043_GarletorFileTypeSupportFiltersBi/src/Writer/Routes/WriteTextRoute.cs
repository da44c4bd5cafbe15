/*
 * Writes a piece of text as MIF. It first writes the current font if needed. Characters that
 * MifChar can convert become their own entries, and runs of other characters are gathered into
 * String tags. A hard return removes a trailing carriage return from the pending run, and is
 * dropped entirely when SkipHardReturns is set. A newline character also closes the current
 * ParaLine and opens a new one.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class WriteTextRoute : FilterRoute<TextFound>
    {
        private readonly EntityWriter _entityWriter;
        private readonly FormattingWriterService _formattingWriterService;
        private readonly ParagraphUnitContext _paragraphUnitContext;

        public WriteTextRoute(EntityWriter entityWriter,
            FormattingWriterService formattingWriterService,
            ParagraphUnitContext paragraphUnitContext)
        {
            _entityWriter = entityWriter;
            _formattingWriterService = formattingWriterService;
            _paragraphUnitContext = paragraphUnitContext;
        }
        protected override bool CanHandle(TextFound message)
        {
            // Every TextFound message is accepted.
            return true;
        }
        protected override void Handle(TextFound message)
        {
            WriteText(message);
        }
        private void WriteText(TextFound message)
        {
            _formattingWriterService.WriteCurrentFontIfNeeded();

            // Pending plain characters are flushed before each converted character and once at the
            // end, so the order is kept. For text a, X, b where only X converts, the output is
            // String a, then X's line, then String b.
            StringBuilder normalCharacters = new StringBuilder();
            var text = message.Text.Properties.Text;
            for (int i = 0; i < text.Length; i++)
            {
                var character = text[i];
                if (MifChar.TryConvertCharacter(character, out var mifChar))
                {
                    if (mifChar.Value == "HardReturn")
                    {
                        // The carriage return is removed even when the hard return itself is then
                        // skipped.
                        RemoveCarriageReturnFromEndIfAny(normalCharacters);
                        if (_paragraphUnitContext.SkipHardReturns)
                        {
                            // Skipping also skips the flush, so the text before and after a
                            // skipped hard return ends up in one String.
                            continue;
                        }
                    }
                    
                    WriteStringEntity(normalCharacters);
                    mifChar.WriteLine(_entityWriter);
                    // Only a newline character closes and reopens the ParaLine.
                    CloseCurrentLineIfNeeded(character);
                }
                else
                {
                    normalCharacters.Append(character);
                }
            }

            WriteStringEntity(normalCharacters);
        }
        private void CloseCurrentLineIfNeeded(char character)
        {
            if (character != '\n')
            {
                return;
            }

            // The close and reopen assume that a ParaLine is open, and text after this point lands
            // in the new line.
            _entityWriter.WriteCollectionEndTagWithComment("ParaLine");
            _entityWriter.WriteCollectionStartTag("ParaLine");
        }
        private void WriteStringEntity(StringBuilder characters)
        {
            // An empty buffer writes no String tag.
            if (characters.Length == 0)
            {
                return;
            }

            _entityWriter.WriteStringTag(characters.ToString());
            // Clearing lets the same builder collect the next run.
            characters.Clear();
        }
        private void RemoveCarriageReturnFromEndIfAny(StringBuilder builder)
        {
            var length = builder.Length;

            // remove the last \r from the last string, as actual hardreturns are in ASCII
            if (length > 0 && builder[length - 1] == '\r')
            {
                builder.Remove(length - 1, 1);
            }
        }
    }
}
