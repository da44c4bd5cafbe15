/*
 * Escapes the first '~' of a text that opens with a run of three or more tildes, optionally after
 * whitespace, so "~~~" becomes "\~~~". Shorter runs and any other leading character leave the text
 * unchanged. Once three tildes are counted, later characters no longer matter.
 */
using Markdig.Helpers;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class TildeStateHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;
        private CharacterEscapingState _state;
        private int _numberOfTildeChars;
        private bool _canBeCodeBlockIndicator;

        public TildeStateHandler(CharacterEscapingContext context)
        {
            _canBeCodeBlockIndicator = true;
            _context = context;
        }

        public void ProcessChar(char character, int index)
        {
            if (!_canBeCodeBlockIndicator) return;
            if (_numberOfTildeChars < 3 && character != '~' && !character.IsWhitespace())
            {
                _canBeCodeBlockIndicator = false;
                return;
            }

            // Reached only for whitespace, which ends a run of one or two tildes unescaped, as in
            // "~~ x".
            if (character != '~' && _numberOfTildeChars < 3 && _state != null)
            {
                _canBeCodeBlockIndicator = false;
                _state.ShouldEscape = false;
                return;
            }

            if (character != '~') return;
            if (_state == null)
            {
                _state = new CharacterEscapingState(index);
                _context.States.Enqueue(_state);
            }

            _numberOfTildeChars++;
            // Re-evaluated on every tilde: it is false after one or two and true from the third
            // on.
            _state.ShouldEscape = _numberOfTildeChars >= 3;
        }


        public void CleanUp()
        {
            _state = null;
            _numberOfTildeChars = 0;
            _canBeCodeBlockIndicator = true;
        }
    }
}
