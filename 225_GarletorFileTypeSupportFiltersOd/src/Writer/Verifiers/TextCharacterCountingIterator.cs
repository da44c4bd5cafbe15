/*
 * Counts characters for verification, treating inline formatting as adding no text. The base
 * iterator is given factories for start and end visitors.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer.Verifiers
{
    internal class TextCharacterCountingIterator : CharacterCountingIterator
    {
        public TextCharacterCountingIterator(Location startLocation)
            : base(startLocation, () => new StartOfItemTextCharacterCounterVisitor(), () => new EndOfItemTextCharacterCounterVisitor())
        {
        }

        protected class StartOfItemTextCharacterCounterVisitor : StartOfItemCharacterCounterVisitor
        {
            public override void VisitTagPair(ITagPair tagPair)
            {
            }

            /// <summary>
            /// Only placeholders with a text equivalent add to the count. For example, an
            /// equivalent of "abc" adds 3.
            /// </summary>
            public override void VisitPlaceholderTag(IPlaceholderTag tag)
            {
                if (tag.Properties.HasTextEquivalent)
                {
                    Count += tag.Properties.TextEquivalent.Length;
                }
            }
        }

        protected class EndOfItemTextCharacterCounterVisitor : EndOfItemCharacterCounterVisitor
        {
            /// <summary>
            /// Closing tags of a pair add no characters either.
            /// </summary>
            public override void VisitTagPair(ITagPair tagPair)
            {
            }
        }
    }
}
