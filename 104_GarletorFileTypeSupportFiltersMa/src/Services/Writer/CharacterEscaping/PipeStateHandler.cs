/*
 * Escapes every '|' when the segment-level ShouldEscapeAllPipe flag is set and leaves pipes alone
 * otherwise; it keeps no state, so CleanUp does nothing.
 */
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class PipeStateHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;

        public PipeStateHandler(CharacterEscapingContext context)
        {
            _context = context;
        }

        public void CleanUp()
        {
        }

        public void ProcessChar(char character, int index)
        {
            if (character != '|' || !_context.SegmentSpecific.ShouldEscapeAllPipe) return;

            var state = new CharacterEscapingState(index);
            _context.States.Enqueue(state);
        }
    }
}
