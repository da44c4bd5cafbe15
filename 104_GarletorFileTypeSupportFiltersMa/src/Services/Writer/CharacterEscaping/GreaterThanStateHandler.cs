/*
 * Escapes the first '>' at a line or segment start, so "> quote" becomes "\> quote". Leading
 * whitespace is allowed while the first-three-characters flag is on. Any other character before
 * the '>' blocks the handler until CleanUp.
 */
using Markdig.Helpers;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class GreaterThanStateHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;
        private CharacterEscapingState _state;
        private bool _blocked;

        public GreaterThanStateHandler(CharacterEscapingContext context)
        {
            _context = context;
        }

        public void ProcessChar(char character, int index)
        {
            if (!_context.LineSpecific.IsAfterLineBreak && !_context.TextIsFirstMarkupDataInSegment) return;
            if (_blocked) return;

            if (character != '>' && !(character.IsWhitespace() &&
                _context.CharacterSpecific.IsInFirstThreeCharsWhitespaceState))
                _blocked = true;

            // Later '>' characters, as in ">>", queue nothing more, and the first mark is never
            // cancelled.
            if (character != '>' || _state != null)
                return;

            _state = new CharacterEscapingState(index);
            _context.States.Enqueue(_state);
        }


        public void CleanUp()
        {
            _blocked = false;
            _state = null;
        }
    }
}
