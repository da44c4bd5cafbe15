/*
 * Escapes a '+' at the start of a line or segment when whitespace follows it, so "+ a" becomes "\+
 * a" while "+a", "++" and "a+" are unchanged.
 */
using Markdig.Helpers;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class PlusStateHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;
        private CharacterEscapingState _state;
        private bool _canContinue;

        public PlusStateHandler(CharacterEscapingContext context)
        {
            _context = context;
            _canContinue = true;
        }

        public void ProcessChar(char character, int index)
        {
            if (!_canContinue) return;

            // Evaluated as start of line OR start of segment OR (first-three-characters flag off
            // AND no mark yet), since && binds tighter than ||.
            _canContinue = _context.LineSpecific.IsAfterLineBreak || _context.TextIsFirstMarkupDataInSegment ||
                           !_context.CharacterSpecific.IsInFirstThreeCharsWhitespaceState && _state == null;

            if (!_canContinue) return;

            if (character == '+')
            {
                if (_state == null)
                {
                    _state = new CharacterEscapingState(index);
                    _context.States.Enqueue(_state);
                    return;
                }

                // Any '+' right after the first one cancels the first and stops the check.
                _state.ShouldEscape = false;
                _canContinue = false;
                return;
            }

            if (_state != null)
            {
                // The character after the '+' decides; a '+' that ends the text keeps ShouldEscape
                // true.
                _state.ShouldEscape = character.IsWhitespace();
                _canContinue = false;
                return;
            }

            // Leading whitespace keeps the check going; anything else ends it.
            _canContinue = character.IsWhitespace();
        }


        public void CleanUp()
        {
            _canContinue = true;
            _state = null;
        }
    }
}
