/*
 * Escapes a run of '#' at a line or segment start when whitespace follows it and the run has at
 * most six characters. So "## Title" becomes "\## Title", while "#tag" and "####### x" stay
 * unchanged.
 */
using Markdig.Helpers;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class HashtagStateGenerator : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;

        private CharacterEscapingState _state;
        private int _hashTagCount;
        private bool _canContinue;

        public HashtagStateGenerator(CharacterEscapingContext context)
        {
            _context = context;
            _canContinue = true;
        }

        public void ProcessChar(char character, int index)
        {
            if (!_canContinue) return;
            // Recomputed on every character, so the handler stops as soon as the context no longer
            // reports a line or segment start.
            _canContinue = _context.LineSpecific.IsAfterLineBreak || _context.TextIsFirstMarkupDataInSegment;
            if (!_canContinue) return;

            if (character == '#')
            {
                if (_state == null)
                {
                    _state = new CharacterEscapingState(index);
                    _context.States.Enqueue(_state);
                    _hashTagCount = 1;
                    return;
                }

                _hashTagCount++;
                return;
            }

            if (_state == null)
            {
                // Whitespace before the first '#' is allowed; any other character ends the check.
                _canContinue = character.IsWhitespace();
                return;
            }

            // Decided on the first non-'#' character. A run that ends the text keeps the
            // constructor's ShouldEscape, so a lone "#" becomes "\#".
            _state.ShouldEscape = character.IsWhitespace() && _hashTagCount <= 6;
            _canContinue = false;
        }


        public void CleanUp()
        {
            _state = null;
            _hashTagCount = 0;
            _canContinue = true;
        }
    }
}
