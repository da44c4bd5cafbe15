/*
 * Escapes a leading '-' at a line or segment start when it could begin a list item or a line of
 * dashes. A mark is queued for the first dash and cancelled if the first character that is neither
 * a space nor a dash comes directly after it.
 */
using Markdig.Helpers;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class DashStateHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;
        private CharacterEscapingState _state;
        private bool _canBeListItem;
        /// <summary>
        /// Starts false and is first set true by CleanUp; while it is true, dashes after the first
        /// one queue no marks of their own.
        /// </summary>
        private bool _canBeHeadingOrThematicBreak;

        public DashStateHandler(CharacterEscapingContext context)
        {
            _context = context;
            _canBeListItem = true;
        }

        public void ProcessChar(char character, int index)
        {
            if (!_canBeHeadingOrThematicBreak && !_canBeListItem) return;
            if (!_context.LineSpecific.IsAfterLineBreak && !_context.TextIsFirstMarkupDataInSegment) return;
            if (_state != null && _canBeHeadingOrThematicBreak && character == '-') return;

            if (character != '-' && !character.IsWhitespace())
            {
                _canBeHeadingOrThematicBreak = false;
                if (_state != null)
                {
                    // A gap of at least one character keeps the escape: in "- item" the 'i' is at
                    // 2 and the dash at 0, so 0 + 1 < 2 holds; in "-item" 0 + 1 < 1 fails and the
                    // dash is left alone.
                    _canBeListItem = _state.Index + 1 < index;
                    _state.ShouldEscape = _canBeListItem;
                }
                else
                {
                    _canBeListItem = false;
                }
            }

            if (character != '-') return;

            _state = new CharacterEscapingState(index);
            _context.States.Enqueue(_state);
        }

        public void CleanUp()
        {
            _state = null;
            _canBeListItem = true;
            _canBeHeadingOrThematicBreak = true;
        }
    }
}
