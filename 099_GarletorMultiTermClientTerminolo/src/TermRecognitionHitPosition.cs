/*
 * Stores a Start and Length span, set directly or copied from an ITrePosition or an
 * IMarkupPosition.
 */
using Garletor.MultiTerm.TermRecognition.Interop;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologySearch
{
    internal class TermRecognitionHitPosition : ITermRecognitionHitPosition
    {
        public int Start { get; set; }

        public int Length { get; set; }

        /// <summary>
        /// Leaves Start and Length at 0 until they are set through the public setters.
        /// </summary>
        public TermRecognitionHitPosition()
        {
        }

        /// <summary>
        /// Offset and Length are explicitly cast to int, then passed to the two-argument
        /// constructor that sets both properties.
        /// </summary>
        public TermRecognitionHitPosition(ITrePosition trePosition) : this((int)trePosition.Offset, (int)trePosition.Length)
        {
        }

        public TermRecognitionHitPosition(IMarkupPosition markupPosition) : this(markupPosition.Start, markupPosition.Length)
        {
        }

        public TermRecognitionHitPosition(int start, int length)
        {
            Start = start;
            Length = length;
        }
    }
}
