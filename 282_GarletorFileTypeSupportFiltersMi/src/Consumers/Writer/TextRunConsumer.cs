/*
 * Writes a translated text segment as one or more w:r runs. Text is split around Unicode
 * directional control characters: each embedding or override becomes its own start and end markup,
 * and the control characters themselves are dropped. Left-to-right targets split only on those
 * characters. Right-to-left targets are first cut into script items, each written with the
 * direction it reports unless it holds control characters. Open directional formattings sit on a
 * stack in the shared DocxWriterContext, which supplies the direction for runs not marked
 * left-to-right and the end tag for U+202C.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using System;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    internal class TextRunConsumer
    {
        /// <summary>
        /// U+202C closes the most recently opened embedding or override.
        /// </summary>
        private const char PopDirectionalFormatting = '\u202C';

        private readonly DocxWriterContext _docxWriterContext;
        private readonly EntityConversionService _entityConversionService;
        private readonly ExtractScriptItemsService _extractScriptItemsService;
        private readonly FormattingService _formattingService;
        private readonly Func<TextWriter> _writerFunc;
        /// <summary>
        /// Set from the factory on each Consume and shared by every helper method, so those methods
        /// depend on Consume setting it first.
        /// </summary>
        private TextWriter _writer;

        public TextRunConsumer(Func<TextWriter> writer,
                               FormattingService formattingService,
                               DocxWriterContext docxWriterContext,
                               EntityConversionService entityConversionService,
                               ExtractScriptItemsService extractScriptItemsService)
        {
            _writerFunc = writer;
            _formattingService = formattingService;
            _docxWriterContext = docxWriterContext;
            _entityConversionService = entityConversionService;
            _extractScriptItemsService = extractScriptItemsService;
        }

        public virtual void Consume(TextFound textFound)
        {
            _writer = _writerFunc();
            WriteTextAndBidiTags(textFound);
        }

        private void WriteTextAndBidiTags(TextFound textFound)
        {
            var original = textFound.Text.Properties.Text;
            var singleBackwardConversion = _entityConversionService.BackwardEntityConversion(original);

            // An empty conversion result writes nothing, not even an empty run.
            if (singleBackwardConversion == string.Empty)
            {
                return;
            }

            if (!LanguageCulture.IsBidiLanguage(_docxWriterContext.TargetLanguage))
            {
                WriteLeftToRightTarget(singleBackwardConversion);
            }
            else
            {
                WriteRightToLeftTarget(singleBackwardConversion);
            }
        }

        private void WriteLeftToRightTarget(string text)
        {
            if (TextContainsBidiCharaters(text))
            {
                TreatTextWhenAppearsBidi(text);
            }
            else
            {
                // The whole text becomes a single run marked left-to-right.
                WriteTextAndDirectionality(new StringBuilder(text), true);
            }
        }

        private void WriteRightToLeftTarget(string text)
        {
            var textItems = _extractScriptItemsService.GetScriptsItems(text, _docxWriterContext.TargetLanguage);

            foreach (var item in textItems)
            {
                var splittedText = item as ExtractScriptItemsService.TextAndState;

                if (splittedText == null)
                {
                    return;
                }

                if (TextContainsBidiCharaters(splittedText.Text))
                {
                    TreatTextWhenAppearsBidi(splittedText.Text);
                }
                else
                {
                    TreatTextWithoutBidi(splittedText);
                }
            }
        }

        private void TreatTextWithoutBidi(ExtractScriptItemsService.TextAndState item)
        {
            if (item.IsRightToLeftText)
            {
                // Passing false does not force right-to-left; WriteTextAndDirectionality then
                // takes the direction from the top of the context's bidi stack.
                WriteTextAndDirectionality(new StringBuilder(item.Text), false);
            }
            else
            {
                WriteTextAndDirectionality(new StringBuilder(item.Text), true);
            }
        }

        /// <summary>
        /// Each control character first flushes the pending text, so text stays on its own side of
        /// the tags. For "ab", a start character S, "cd", U+202C, "ef", the output is run "ab", S's
        /// start tag, run "cd", S's end tag (then pop), run "ef".
        /// </summary>
        private void TreatTextWhenAppearsBidi(string text)
        {
            var fragment = new StringBuilder();

            foreach (var character in text)
            {
                if (BidiConstants.BiDiInsertStartTagWithRtlAttribute.ContainsKey(character))
                {
                    WriteTextAndDirectionality(fragment);
                    WriteStartOfBidiFormattingAndInsertInStack(character, false);
                }
                else if (BidiConstants.BiDiInsertStartTagWithLtrAttribute.ContainsKey(character))
                {
                    WriteTextAndDirectionality(fragment);
                    WriteStartOfBidiFormattingAndInsertInStack(character, true);
                }
                else if (PopDirectionalFormatting == character)
                {
                    WriteTextAndDirectionality(fragment);
                    // The end tag is looked up from the current top character before the pop. A
                    // U+202C that arrives with an empty stack only flushes the pending text.
                    WriteEndOfBidiFormatting();
                    PopBidiFormatting();
                }
                else
                {
                    fragment.Append(character);
                }
            }

            // Writes the text after the last control character.
            WriteTextAndDirectionality(fragment);
        }

        private static bool TextContainsBidiCharaters(string text)
        {
            var chars = text.ToCharArray();
            return chars.Any(c => BidiConstants.BiDiInsertStartTagWithRtlAttribute.ContainsKey(c)
                                  || BidiConstants.BiDiInsertStartTagWithLtrAttribute.ContainsKey(c)
                                  || PopDirectionalFormatting == c);
        }

        private void WriteTextAndDirectionality(StringBuilder fragment, bool hasLtrAttribute = false)
        {
            // Empty fragments occur when control characters are adjacent or start the text, and
            // they produce no run.
            if (fragment.Length == 0)
            {
                return;
            }

            if (!hasLtrAttribute)
            {
                // False means "ask the context"; only true forces the left-to-right attribute.
                hasLtrAttribute = HasLtrDirection();
            }

            _writer.Write("<w:r>");
            _writer.Write(_formattingService.GetFormattingIfExist(hasLtrAttribute, null));
            // Inside a deleted revision the text goes into w:delText; otherwise it goes into w:t,
            // with spaces preserved in both.
            _writer.Write(_docxWriterContext.IsTextInsideDeletedRevision ? "<w:delText xml:space=\"preserve\">" : "<w:t xml:space=\"preserve\">");
            _writer.Write(fragment.ToString());
            _writer.Write(_docxWriterContext.IsTextInsideDeletedRevision ? "</w:delText>" : "</w:t>");
            _writer.Write("</w:r>");
            // Cleared so the caller's loop can keep reusing the same builder.
            fragment.Clear();
        }

        private bool HasLtrDirection()
        {
            return _docxWriterContext.CurrentBidiFormattingHasLtrDirrection();
        }

        private void WriteStartOfBidiFormattingAndInsertInStack(char character, bool hasLtrDirection)
        {
            // The RTL table is checked first, matching how the caller chose the direction recorded
            // on the stack below.
            _writer.Write(BidiConstants.BiDiInsertStartTagWithRtlAttribute.ContainsKey(character)
                ? BidiConstants.BiDiInsertStartTagWithRtlAttribute[character]
                : BidiConstants.BiDiInsertStartTagWithLtrAttribute[character]);

            _docxWriterContext.AddBidiFormatting(character, hasLtrDirection);
        }

        private void WriteEndOfBidiFormatting()
        {
            if (_docxWriterContext.BidiFormattingsCount > 0)
            {
                _writer.Write(BidiConstants.BiDiInsertEndTagTable[_docxWriterContext.GetCurrentBidiCharacter()]);
            }
        }

        private void PopBidiFormatting()
        {
            if (_docxWriterContext.BidiFormattingsCount == 0)
            {
                return;
            }

            _docxWriterContext.PopBidiFormatting();
        }
    }
}
