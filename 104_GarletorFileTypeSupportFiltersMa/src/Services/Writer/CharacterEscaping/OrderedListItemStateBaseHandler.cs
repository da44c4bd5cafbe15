/*
 * Shared rule for ordered-list markers: at a line or segment start, a marker character right after
 * a digit is escaped when whitespace follows it. Subclasses only choose the marker. With '.', "1.
 * a" becomes "1\. a", while "1.5" and "a1." are unchanged.
 */
using Markdig.Helpers;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class OrderedListItemStateBaseHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;
        private readonly char _character;
        private CharacterEscapingState _state;
        private bool _isListItemCandidate;

        public OrderedListItemStateBaseHandler(CharacterEscapingContext context, char character)
        {
            _isListItemCandidate = true;
            _context = context;
            _character = character;
        }

        public virtual void ProcessChar(char character, int index)
        {
            if (!_isListItemCandidate) return;
            if (!_context.LineSpecific.IsAfterLineBreak && !_context.TextIsFirstMarkupDataInSegment) return;

            // The character right after the marker decides and ends the check. A marker at the
            // very end of the text keeps ShouldEscape true, so "3." becomes "3\.".
            if (_state != null && index == _state.Index + 1)
            {
                _isListItemCandidate = false;
                _state.ShouldEscape = character.IsWhitespace();
                return;
            }

            if (!character.IsDigit() && !character.IsWhitespace() && character != _character)
            {
                _isListItemCandidate = false;
                return;
            }

            // PreviousChar is the character before this one, because the helper updates it after
            // all handlers run. A marker not preceded by a digit queues nothing, and the check
            // continues.
            if (character != _character || !_context.CharacterSpecific.PreviousChar.IsDigit()) return;

            _state = new CharacterEscapingState(index);
            _context.States.Enqueue(_state);
        }


        public virtual void CleanUp()
        {
            _isListItemCandidate = true;
            _state = null;
        }
    }
}
