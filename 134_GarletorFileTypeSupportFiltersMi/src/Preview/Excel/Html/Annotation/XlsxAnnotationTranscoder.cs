/*
 * Turns segment ids into invisible character sequences and back, for marking segments inside the
 * Excel HTML preview. Both directions go through one CharacterSequenceTranscoder, built once in
 * the constructor from a fixed set of plain characters and two zero-width combining characters.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Annotation
{
    public class XlsxAnnotationTranscoder : IAnnotationTranscoder
    {
        private const char ZeroWidthSpace = '\u200B';
        private const char ZeroWidthNonJoiner = '\u200C';

        private readonly CharacterSequenceTranscoder _coder;

        public XlsxAnnotationTranscoder()
        {
            // Builds the plain set of 26 characters: 6 letters a to f, 10 digits, then 10 further
            // symbols, in this fixed order.
            var plainent = Enumerable.Range('a', 6).Select(a => (char)a) // a .. f
                .Concat(Enumerable.Range('0', 10).Select(a => (char)a)) // 0 .. 9
                .Concat(new[] { 'S', 'D', 'L', '/', '-', 'E', 'I', 'M', 'T', 'R' })
                .ToArray();
            // Zero-width space and zero-width non-joiner do not show when rendered, so sequences
            // built from them stay hidden in the preview text.
            char[] combiningCharacters = { ZeroWidthSpace, ZeroWidthNonJoiner };
            _coder = new CharacterSequenceTranscoder(plainent, combiningCharacters);
        }

        public string Encode(string segmentId)
        {
            // generate a character sequence that represents the segment id                
            return _coder.Encode(segmentId);
        }

        public string Decode(string annotation)
        {
            // recover the segment id from the plaintext representation 
            return _coder.Decode(annotation);
        }
    }
}
