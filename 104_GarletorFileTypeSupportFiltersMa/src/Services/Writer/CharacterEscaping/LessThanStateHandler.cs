/*
 * Decides whether each '<' needs a backslash by looking at what follows it. A new mark starts with
 * ShouldEscape false and stays that way unless the next characters make it look like markup. Those
 * are a '?' directly after it, the four characters "<!--", or a later '>'. Whitespace directly
 * after the '<' settles it unescaped. ProcessChar runs its checks in a fixed order, and the first
 * check that claims the character stops the rest.
 */
using Markdig.Helpers;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal class LessThanStateHandler : IEscapeStateHandler
    {
        private readonly CharacterEscapingContext _context;
        private CharacterEscapingState _state;
        private bool _canBeCommentIndicator;

        public LessThanStateHandler(CharacterEscapingContext context)
        {
            _context = context;
        }

        public void ProcessChar(char character, int index)
        {
            // The '>' test runs only after the "<?", "<!--" and whitespace checks. A '<' becomes a
            // new mark only when no check claimed the character.
            if (TryValidateStateOfPhpIndicator(character, index)) return;
            if (TryValidateStateOfCommentIndicator(character, index)) return;
            if (TryInvalidateState(character, index)) return;
            if (TryConcludeState(character)) return;
            if (character != '<') return;

            CreateState(index);
        }

        private bool TryValidateStateOfPhpIndicator(char character, int index)
        {
            if (!StateActive()) return false;

            // "<?" escapes the '<', so "<?x" becomes "\<?x".
            if (_state.Index == index - 1 && character == '?')
            {
                _state.IsActive = false;
                _state.ShouldEscape = true;
                return true;
            }

            return false;
        }


        private bool TryValidateStateOfCommentIndicator(char character, int index)
        {
            if (!StateActive()) return false;

            //start of html comment must be '<!--'
            if (index == _state.Index + 1 && character == '!')
            {
                _canBeCommentIndicator = true;
                return true;
            }

            // With '!' at +1, a '-' at +2 waits and a '-' at +3 settles the mark as escaped. A '-'
            // at any other position drops the comment path, unescapes the mark and falls through
            // to the remaining checks.
            if (_canBeCommentIndicator && character == '-')
            {
                if (index == _state.Index + 2) return true;
                if (index == _state.Index + 3)
                {
                    _state.ShouldEscape = true;
                    _state.IsActive = false;
                    return true;
                }

                _canBeCommentIndicator = false;
                _state.ShouldEscape = false;
                return false;
            }

            return false;
        }


        private bool TryConcludeState(char character)
        {
            if (_state == null) return false;
            if (character != '>') return false;
            // Needs only that some '<' was seen; the most recent one is escaped, so "a <b> c"
            // becomes "a \<b> c".
            _state.ShouldEscape = true;
            _state.IsActive = false;
            return true;
        }


        private bool TryInvalidateState(char character, int index)
        {
            if (!StateActive()) return false;
            // "< b" is left as written, because whitespace right after the '<' settles the mark
            // unescaped.
            if (!(_state.Index == index - 1 && character.IsWhitespace())) return false;
            _state.ShouldEscape = false;
            _state.IsActive = false;
            return true;
        }

        private bool StateActive()
        {
            return _state != null && _state.IsActive;
        }

        private void CreateState(int index)
        {
            // A '<' still undecided when another '<' arrives is settled unescaped, so only the
            // newest can still be escaped; in "<<b>" only the second '<' gets a backslash.
            if (_state != null && _state.IsActive)
            {
                _state.ShouldEscape = false;
                _state.IsActive = false;
            }

            _state = new CharacterEscapingState(index) {ShouldEscape = false};
            _context.States.Enqueue(_state);
        }


        /// <summary>
        /// Nothing is reset, so _state and _canBeCommentIndicator carry over into the next text.
        /// </summary>
        public void CleanUp()
        {
        }
    }
}
