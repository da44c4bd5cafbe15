using System;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    /// <summary>
    ///     a specialized EncoderReplacementFallback that detects which chars could not be encoded
    /// </summary>
    public sealed class ReportingEncoderReplacementFallback : EncoderFallback
    {
        /// <summary>
        /// Acts like the standard replacement fallback and also records which characters could not
        /// be encoded, so they can be reported.
        /// </summary>
        private readonly string _replacement; // replacement text

        /// <summary>
        ///     replacement string of "?"
        /// </summary>
        public ReportingEncoderReplacementFallback()
            : this("?")
        {
        }

        /// <summary>
        /// Gets the Unconverted characters.
        /// We don't want to fill a string with a lot of text that cant be printed or displayed. So 50 chars should be more than enough.
        /// </summary>
        /// <value>
        /// The Unconverted characters.
        /// </value>
        public string UnconvertedCharacters { get; set; } = "";
	    
        public ReportingEncoderReplacementFallback(string replacement)
        {
            _replacement = replacement ?? throw new ArgumentNullException(nameof(replacement));
        }

        /// <summary>
        /// Appends the unconverted character.
        /// </summary>
        /// <param name="ch">The character.</param>
        public void AppendUnconvertedCharacter(char ch)
        {
            // At most 50 characters are recorded; further ones are dropped. A surrogate pair adds
            // two characters, so one pair can take the count from 49 to 51.
            if (UnconvertedCharacters.Length < 50)
            {
                UnconvertedCharacters += ch.ToString();
            }
        }

        public string DefaultString => _replacement;

        public override int MaxCharCount => _replacement.Length;

        public override EncoderFallbackBuffer CreateFallbackBuffer()
        {
            return new ReportingEncoderReplacementFallbackBuffer(this);
        }

        /// <summary>
        /// Equality and hash code depend only on the replacement text, so the recorded characters
        /// play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            //check if same type
            var replacement = obj as ReportingEncoderReplacementFallback;

            // now compare values
            return replacement != null && _replacement == replacement._replacement;
        }

        public override int GetHashCode()
        {
            return _replacement.GetHashCode();
        }
    }

    /// <summary>
    ///     a specialized replacement fallback buffer that can report unconvertible
    /// </summary>
    public sealed class ReportingEncoderReplacementFallbackBuffer : EncoderFallbackBuffer
    {
        private readonly string _replacement;
        private int _current;
        private bool _fallbackAssigned;
        private readonly ReportingEncoderReplacementFallback _fallback;

        public ReportingEncoderReplacementFallbackBuffer(ReportingEncoderReplacementFallback fallback)
        {
            _fallback = fallback ?? throw new ArgumentNullException(nameof(fallback));
	        _replacement = fallback.DefaultString;
            _current = 0;
        }


        /// <summary>
        /// Characters of the replacement not yet handed out; this is zero until a fallback has
        /// started.
        /// </summary>
        public override int Remaining
        {
            get
            {
                var count = 0;

                if (_fallbackAssigned)
                {
                    count = _replacement.Length - _current;
                }

                return count;
            }
        }


        public override bool Fallback(char charUnknown, int index)
        {
            // Records the character before the replacement starts, so even characters that hit the
            // reentrancy error are still recorded.
            if (_fallback != null) _fallback.AppendUnconvertedCharacter(charUnknown);
            return Fallback(index);
        }

        public override bool Fallback(char charUnknownHigh, char charUnknownLow, int index)
        {
            if (_fallback != null)
            {
                _fallback.AppendUnconvertedCharacter(charUnknownHigh);
                _fallback.AppendUnconvertedCharacter(charUnknownLow);
            }

            return Fallback(index);
        }

        /// <summary>
        /// Starts handing out the replacement from its first character. Returning false for an
        /// empty replacement tells the encoder there is nothing to insert.
        /// </summary>
        private bool Fallback(int index)
        {
            // make sure we don't already have a fallback
            if (_fallbackAssigned && Remaining != 0)
            {
                throw new ArgumentException(
                    "Reentrant Fallback method invocation occured. It might be because either this FallbackBuffer is incorrectly shared by multiple threads, invoked inside Encoding recursively, or Reset invocation is forgotten.");
            }

            // make sure index is OK
            if (index < 0) throw new ArgumentOutOfRangeException(nameof(index));

            _fallbackAssigned = true;
            _current = 0;

            return _replacement.Length > 0;
        }


        public override char GetNextChar()
        {
            // Returns '\0' once the replacement is used up or no fallback has started; the encoder
            // reads that as the end.
            return _fallbackAssigned && _current < _replacement.Length ? _replacement[_current++] : '\0';
        }


        public override bool MovePrevious()
        {
            // Back up one
            if (_current == 0)
                return false;

            _current--;
            return true;
        }


        /// <summary>
        /// The read position is reset and _fallbackAssigned is cleared, so Remaining then reports
        /// zero.
        /// </summary>
        public override void Reset()
        {
            _current = 0;
            _fallbackAssigned = false;
        }
    }

}
