/*
 * Maintains the shared IsInFirstThreeCharsWhitespaceState flag that other handlers read. CleanUp
 * sets it true for the next text. It turns false at index 3, or earlier at the first non-space
 * character.
 */
using Markdig.Helpers;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class FirstThreeCharsWhitespaceStateHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;

        public FirstThreeCharsWhitespaceStateHandler(CharacterEscapingContext context)
        {
            _context = context;
        }

        public void ProcessChar(char character, int index)
        {
            if (index == 3) _context.CharacterSpecific.IsInFirstThreeCharsWhitespaceState = false;

            // Only ' ' counts here, so a tab at index 0 turns the flag off. For "  =" the flag
            // stays on for indexes 0 and 1 and is cleared at 2.
            if (character != ' ' && index < 3 && _context.CharacterSpecific.IsInFirstThreeCharsWhitespaceState)
                _context.CharacterSpecific.IsInFirstThreeCharsWhitespaceState = false;
        }

        public void CleanUp()
        {
            _context.CharacterSpecific.IsInFirstThreeCharsWhitespaceState = true;
        }
    }
}
