/*
 * Escapes Markdown-significant characters in a text in two passes. First, every character goes
 * through each state handler in list order. The handlers share one CharacterEscapingContext, queue
 * CharacterEscapingState marks into its States queue, and may change a mark's ShouldEscape as
 * later characters arrive. After every handler's CleanUp runs, the second pass copies the text
 * into the result. It puts a backslash before each character whose dequeued mark still says to
 * escape.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class CharacterEscapingHelper
    {
        private readonly List<IEscapeStateHandler> _characterProcessors;
        private readonly CharacterEscapingContext _context;

        public CharacterEscapingHelper(CharacterEscapingContext context)
        {
            _context = context;
            // Order matters because the handlers run in this order for each character. Handlers
            // listed before FirstThreeCharsWhitespaceStateHandler read its whitespace flag as it
            // stood before the current character.
            _characterProcessors = new List<IEscapeStateHandler>
            {
                new EscapeAlwaysStateHandler(_context),
                new BracketsStateHandler(_context),
                new LessThanStateHandler(_context),
                new DashStateHandler(_context),
                new TildeStateHandler(_context),
                new UnderscoreStateHandler(_context),
                new HashtagStateGenerator(_context),
                new AsteriskStateHandler(_context),
                new PlusStateHandler(_context),
                new ClosingRoundBracketStateHandler(_context),
                new EqualsStateHandler(_context),
                new GreaterThanStateHandler(_context),
                new DotStateHandler(_context),
                new FirstThreeCharsWhitespaceStateHandler(_context),
                new PipeStateHandler(_context)
            };
        }

        public void ProcessText(string text, StringBuilder result)
        {
            _context.TextLength = text.Length;
            for (var i = 0; i < text.Length; i++)
            {
                var character = text[i];
                HandleCharacter(character, i);
            }

            // CleanUp must run before output, because the brackets handler cancels a '[' whose '('
            // was never closed there. The other handlers reset their per-text fields there for the
            // next call.
            CleanUp();
            var state = default(CharacterEscapingState);
            for (var i = 0; i < text.Length; i++)
            {
                // Marks are consumed in queue order, and the walk relies on them being queued in
                // ascending index order. A new mark is taken only once the current one lies behind
                // i, and at most one per character. If several marks share an index, only the
                // first one queued decides that character.
                if (state == null || state.Index < i)
                {
                    if (_context.States.Count > 0)
                        state = _context.States.Dequeue();
                }

                if (state?.ShouldEscapeIndex(i) == true)
                    result.Append(@"\");

                result.Append(text[i]);
            }
        }

        internal void HandleCharacter(char character, int index)
        {
            foreach (var processor in _characterProcessors)
            {
                processor.ProcessChar(character, index);
            }

            // Set only after every handler has run, so during ProcessChar the context's
            // PreviousChar still holds the preceding character.
            _context.CharacterSpecific.PreviousChar = character;
        }

        internal void CleanUp()
        {
            foreach (var processor in _characterProcessors)
            {
                processor.CleanUp();
            }
        }

        internal void ResetStateHandlersAtTheEndOfParagraph()
        {
            //resets the state handlers whenever a new paragraph starts, handle with care.
            var handler = (UnderscoreStateHandler)_characterProcessors.First(x => x is UnderscoreStateHandler);
            // Only the underscore handler is reset here; its CleanUp does nothing, so its tracking
            // otherwise spans ProcessText calls.
            handler.Reset();
        }
    }
}
