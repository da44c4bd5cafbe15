/*
 * Escapes underscores that could start Markdown emphasis or a thematic break; in escape-all mode
 * every '_' is escaped. Otherwise, a run of underscores and whitespace from the start of a
 * paragraph counts as a possible thematic break and is escaped once it holds three or more
 * underscores. After that, each underscore is judged when the next non-underscore character
 * arrives, by the whitespace on each side. CleanUp does nothing, so this tracking spans
 * ProcessText calls until the helper calls Reset at the end of a paragraph.
 */
using Markdig.Helpers;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class UnderscoreStateHandler : IEscapeStateHandler
    {
        private CharacterEscapingState _state;
        private readonly CharacterEscapingContext _context;
        private bool _isWhitespaceAfter;
        private bool _isWhitespaceBefore;
        private bool _canBeThematicBreak;
        private int _underscoreCount;

        public UnderscoreStateHandler(CharacterEscapingContext context)
        {
            _context = context;
            _underscoreCount = 0;
            _canBeThematicBreak = true;
        }

        public void ProcessChar(char character, int index)
        {
            // Escape-all mode queues a settled, escaped mark and skips all other tracking for this
            // character.
            if (_context.SegmentSpecific.ShouldEscapeAllUnderScore && character == '_')
            {
                var state = new CharacterEscapingState(index, false);
                _context.States.Enqueue(state);
                return;
            }

            if (!character.IsWhitespace() && character != '_')
                _canBeThematicBreak = false;

            // Whitespace after an underscore is taken from the character directly following the
            // current mark.
            if (_state?.Index == index - 1) _isWhitespaceAfter = character.IsWhitespace();

            if (_canBeThematicBreak)
            {
                HandleLineDivider(index, character);
                return;
            }

            if (character == '_')
            {
                if (_state != null && _state.IsActive) return;

                _state = new CharacterEscapingState(index);
                _context.States.Enqueue(_state);
                _isWhitespaceBefore = _context.CharacterSpecific.PreviousChar.IsWhitespace();
                return;
            }

            if (_state == null) return;

            ConcludeState(character);
        }

        private void HandleLineDivider(int index, char character)
        {
            if (character.IsWhitespace()) return;
            _underscoreCount++;
            if (_state == null)
            {
                _state = new CharacterEscapingState(index);
                _context.States.Enqueue(_state);
                _isWhitespaceBefore = _context.CharacterSpecific.PreviousChar.IsWhitespace();
            }

            // The first underscore's mark is escaped only once three are counted: for "___" it
            // turns true on the third, while for a text of just "__" it stays false.
            _state.ShouldEscape = _underscoreCount > 2;
        }

        public void ConcludeState(char character)
        {
            _state.IsActive = false;
            _canBeThematicBreak = false;
            _state.ShouldEscape = true;
            // An underscore at index 0 always stays escaped, so "_a" becomes "\_a".
            if (_state.Index == 0) return;

            // Whitespace on both sides ("a _ b") or on neither side ("snake_case") leaves the
            // underscore unescaped, while whitespace on one side only, as in "a _b", keeps the
            // escape.
            if (_isWhitespaceBefore && _isWhitespaceAfter)
            {
                _state.ShouldEscape = false;
                return;
            }

            if (!_isWhitespaceBefore && !_isWhitespaceAfter)
                _state.ShouldEscape = false;
        }

        public void CleanUp()
        {
        }

        public void Reset()
        {
            _state = null;
            _underscoreCount = 0;
            _canBeThematicBreak = true;
        }
    }
}
