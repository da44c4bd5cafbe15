/*
 * Marks every backtick, backslash, caret and ampersand for escaping wherever it appears, so "a&b"
 * becomes "a\&b".
 */
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class EscapeAlwaysStateHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;

        public EscapeAlwaysStateHandler(CharacterEscapingContext context)
        {
            _context = context;
        }

        public void ProcessChar(char character, int index)
        {
            if (character != '`' && character != '\\' && character != '^' && character != '&') return;

            // Passing false for isActive leaves ShouldEscape true, and no handler keeps a
            // reference to this mark, so it is never cancelled.
            var state = new CharacterEscapingState(index, false);
            _context.States.Enqueue(state);
        }


        public void CleanUp()
        {
        }
    }
}
