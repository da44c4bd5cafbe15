/*
 * Turns each text element into escaped literal inlines and hard line breaks, appended to the
 * WriterContext's current inline. Escaping state lives in the shared CharacterEscapingContext.
 * Handler and character state are reset whenever a text from a different paragraph arrives, and
 * line state is updated at each break. Whitespace is normalized first, and the result is split on
 * line feeds.
 */
using System.Text;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    /// <summary>
    /// Writes a text as Markdown literals: the characters Markdown would read as markup are escaped, and each line
    /// feed (a hard line break in the source) becomes a hard line break.
    /// </summary>
    internal class TextConsumer : Consumer<Message<IText>>
    {
        private readonly WriterContext _writerContext;
        private readonly CharacterEscapingContext _characterEscapingContext;
        private readonly CharacterEscapingHelper _characterEscapingHelper;
        /// <summary>
        /// The paragraph of the last text seen, compared by reference. It starts null, so the first
        /// text always triggers a reset.
        /// </summary>
        private IParagraph _paragraph;

        public TextConsumer(WriterContext writerContext, CharacterEscapingContext characterEscapingContext)
        {
            _writerContext = writerContext;
            _characterEscapingContext = characterEscapingContext;
            _characterEscapingHelper = new CharacterEscapingHelper(characterEscapingContext);
        }

        public override void Consume(Message<IText> message)
        {
            var text = message.Element;
            if (!ReferenceEquals(text.ParentParagraph, _paragraph))
            {
                // A new paragraph starts with no escaping state left from the last one.
                _paragraph = text.ParentParagraph;
                _characterEscapingHelper.ResetStateHandlersAtTheEndOfParagraph();
                _characterEscapingContext.CharacterSpecific.Reset();
            }

            var content = WhitespaceProcessor.ProcessWhiteSpaces(text.Properties.Text, text);
            // Set before the loop so only the first literal of a text can be treated as a
            // paragraph start; it is cleared after the first non-empty line.
            _characterEscapingContext.TextIsFirstMarkupDataInSegment = IsFirstInParagraph(text);

            // "a\nb" gives ["a","b"]: a literal, a hard break, then a literal. "a\n" gives
            // ["a",""]: a literal and a trailing break. An empty text gives [""] and adds nothing.
            var lines = content.Split('\n');
            for (var index = 0; index < lines.Length; index++)
            {
                if (index > 0)
                {
                    _writerContext.AddInline(new LineBreakInline { IsHard = true, IsBackslash = _writerContext.LineBreakIsBackslash });
                    // The backslash request applies to the next break only, so any further breaks
                    // fall back to the default form.
                    _writerContext.LineBreakIsBackslash = false;
                    _characterEscapingContext.LineSpecific.IsAfterLineBreak = true;
                    _characterEscapingContext.CharacterSpecific.Reset();
                }

                // The break for this line has already been added, so two consecutive line feeds
                // still give two breaks and no empty literal.
                if (lines[index].Length == 0)
                {
                    continue;
                }

                var escaped = new StringBuilder();
                _characterEscapingHelper.ProcessText(lines[index], escaped);
                _writerContext.AddInline(new LiteralInline(escaped.ToString()));
                _characterEscapingContext.LineSpecific.IsAfterLineBreak = false;
                _characterEscapingContext.TextIsFirstMarkupDataInSegment = false;
            }
        }

        /// <summary>
        /// Walks up the tree while each element is first in its parent; it is true only on reaching
        /// a paragraph. For example, a text at index 0 inside a tag pair at index 2 gives false.
        /// </summary>
        private static bool IsFirstInParagraph(IAbstractMarkupData markup)
        {
            while (markup.IndexInParent == 0)
            {
                if (markup.Parent is IParagraph)
                {
                    return true;
                }
                if (!(markup.Parent is IAbstractMarkupData parent))
                {
                    return false;
                }
                markup = parent;
            }
            return false;
        }
    }
}
