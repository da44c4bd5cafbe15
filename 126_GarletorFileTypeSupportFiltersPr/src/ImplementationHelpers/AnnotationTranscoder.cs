/*
 * Adapts CharacterSequenceTranscoder to IAnnotationTranscoder, turning text over a fixed
 * 26-character alphabet into runs of three zero-width characters and back again.
 */
using System;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{
    public class AnnotationTranscoder : IAnnotationTranscoder
    {

        private const char ZeroWidthSpace = '\u200B';
        private const char ZeroWidthNonJoiner = '\u200C';
        private const char ZeroWidthJoiner = '\u200D';
        private readonly CharacterSequenceTranscoder _coder;

        public AnnotationTranscoder()
        {
            // Six letters, ten digits and ten more characters give 26 entries. With 3 target
            // characters each entry needs 3 of them, since 3 squared is 9 and 3 cubed is 27.
            var alphabet = "abcdef"
                .Concat(Enumerable.Range(48, 10).Select(a => (char)a)) // Add digits 0..9
                .Concat(new char[] {'S', 'D', 'L', '/', '-', 'E', 'I', 'M', 'T', 'R'})
                .ToArray();
            // The order here sets each character's digit value: space is 0, joiner is 1 and
            // non-joiner is 2.
            var zeroWidthChars = new[] { ZeroWidthSpace, ZeroWidthJoiner, ZeroWidthNonJoiner };
            _coder = new CharacterSequenceTranscoder(alphabet, zeroWidthChars);
        }

        public string Encode(string input) => _coder.Encode(input);
        public string Decode(string input) => _coder.Decode(input);
    }
}
