/*
 * Escapes the first '=' of a text made only of '=' characters, optionally after leading spaces, so
 * "===" becomes "\===". Any other character, including a trailing space, cancels the escape, so
 * "== x" stays as is. The handler does nothing when the context reports that the previous line was
 * empty.
 */
using Markdig.Helpers;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class EqualsStateHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;

        private CharacterEscapingState _state;
        private bool _blocked;

        public EqualsStateHandler(CharacterEscapingContext context)
        {
            _context = context;
        }

        public void ProcessChar(char character, int index)
        {
            if (_blocked || _context.LineSpecific.IsPreviousEmptyLine)
                return;
            // Leading whitespace is skipped while the first-three-characters flag is on; that flag
            // is read before its own handler updates it for this character.
            if (character.IsWhitespace() && _context.CharacterSpecific.IsInFirstThreeCharsWhitespaceState &&
                _state == null)
                return;

            if (character != '=')
            {
                // Once blocked, nothing more happens until CleanUp, which runs after each text.
                _blocked = true;
                if (_state != null)
                    _state.ShouldEscape = false;
                return;
            }

            if (_state != null) return;

            _state = new CharacterEscapingState(index);
            _context.States.Enqueue(_state);
        }


        public void CleanUp()
        {
            _state = null;
            _blocked = false;
        }
    }
}
