/*
 * Decides whether Markdown link brackets in text get a backslash. Each '[' gets a queued mark that
 * starts escaped. The mark is cancelled if an ordinary character comes right after its ']', if a
 * second '[' opens before it closes, or if a '(' is left open at the end. So "[a](b)" becomes
 * "\[a](b)" while "[a] b" stays as is. When the segment asks to escape all link delimiters, every
 * '[' and ']' is escaped instead. Only the latest '[' mark is kept in _state.
 */
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class BracketsStateHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;
        private CharacterEscapingState _state;
        /// <summary>
        /// True between a '[' and its ']'; while set, '(' and ')' and ordinary characters leave the
        /// mark alone.
        /// </summary>
        private bool _isInSquareBrackets;
        /// <summary>
        /// True from a '(' seen outside square brackets, once any '[' mark exists, until a ')';
        /// while set, '[' is ignored.
        /// </summary>
        private bool _isInRoundBrackets;
        /// <summary>
        /// Index of the last ']' that closed a square bracket; the default case compares it with
        /// index - 1 to spot the character right after it.
        /// </summary>
        private int _indexOfLastClosingSquareBracket;

        public BracketsStateHandler(CharacterEscapingContext context)
        {
            _context = context;
        }

        public void ProcessChar(char character, int index)
        {
            switch (character)
            {
                case '[':
                    HandleOpenSquareBracket(index);
                    break;
                case ']':
                    HandleClosingSquareBracket(index);
                    break;
                // Round brackets matter only once a '[' has created a mark; before that they fall
                // to the default case.
                case '(' when _state != null:
                    HandleOpeningRoundBrackets();
                    break;
                case ')' when _state != null:
                    HandleClosingRoundBrackets();
                    break;
                default:
                    HandleDefaultCase(index);
                    break;
            }
        }

        private void HandleOpenSquareBracket(int index)
        {
            // In escape-all mode each delimiter is queued as its own escaped mark and
            // square-bracket tracking is cleared.
            if (_context.SegmentSpecific.ShouldEscapeAllLinkDelimitations)
            {
                CreateAndPush(index);
                _isInSquareBrackets = false;
                return;
            }

            if (_isInRoundBrackets) return;

            // A second '[' inside an open one cancels the escape of the earlier '[', so in "[[a]"
            // only the newer one can still be escaped.
            if (_state != null && _isInSquareBrackets)
                _state.ShouldEscape = false;

            CreateAndPush(index);
            _isInSquareBrackets = true;
        }

        private void HandleClosingSquareBracket(int index)
        {
            if (_context.SegmentSpecific.ShouldEscapeAllLinkDelimitations)
            {
                CreateAndPush(index);
                _isInSquareBrackets = false;
                return;
            }

            if (!_isInSquareBrackets) return;
            _indexOfLastClosingSquareBracket = index;
            _isInSquareBrackets = false;
        }

        private void HandleOpeningRoundBrackets()
        {
            if (_isInSquareBrackets) return;
            if (_isInRoundBrackets)
            {
                // A '(' inside an open round bracket cancels the escape of the current '['.
                _state.ShouldEscape = false;
                return;
            }

            _isInRoundBrackets = true;
        }

        private void HandleClosingRoundBrackets()
        {
            if (!_isInRoundBrackets || _isInSquareBrackets) return;
            if (_state == null) return;
            // For "[a](b)" this is reached at the final ')', leaving the '[' mark escaped.
            _state.IsActive = false;
            _isInRoundBrackets = false;
        }

        private void CreateAndPush(int index)
        {
            _state = new CharacterEscapingState(index);
            _context.States.Enqueue(_state);
        }

        private void HandleDefaultCase(int index)
        {
            if (_isInRoundBrackets || _isInSquareBrackets || _context.SegmentSpecific.ShouldEscapeAllLinkDelimitations)
                return;
            // Runs for the first ordinary character right after ']': in "[a] b" the space at index
            // 3 follows the ']' at 2, so the '[' is not escaped.
            if (_indexOfLastClosingSquareBracket == index - 1 && _state != null)
                _state.ShouldEscape = false;
        }

        /// <summary>
        /// A '(' still open at the end of the text cancels the escape, so "[a](b" is written
        /// unchanged. The bracket flags and _state are not reset here, so they carry into the next
        /// ProcessText call on the same helper.
        /// </summary>
        public void CleanUp()
        {
            if (_isInRoundBrackets && _state != null)
                _state.ShouldEscape = false;
        }
    }
}
