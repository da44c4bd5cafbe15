/*
 * Records a copy of an illustration position for each paragraph unit and returns the positions for
 * a given list of paragraphs. PushState saves the current position list and inline index on a
 * stack and starts empty ones. PopState restores them, so each PopState must follow a matching
 * PushState.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class IllustrationParagraphsOrderingContext
    {
        /// <summary>
        /// Paragraph units to illustration position
        /// </summary>
        public List<IllustrationPosition> IllustrationPositions { get; private set; }

        /// <summary>
        /// Illustration index used for inline illustration placeholder numbering.
        /// </summary>
        public int InlineIllustrationIndex { get; set; }

        /// <summary>
        /// Saved states, newest on top; each entry is a context instance used only to hold a
        /// position list and an index.
        /// </summary>
        private readonly Stack<IllustrationParagraphsOrderingContext> _states;

        public IllustrationParagraphsOrderingContext()
        {
            IllustrationPositions = new List<IllustrationPosition>();
            _states = new Stack<IllustrationParagraphsOrderingContext>();
        }

        public void CloneAndAddPosition(IParagraphUnit paragraphUnit, IllustrationPosition illustrationPosition)
        {
            var clonedPosition = new IllustrationPosition(illustrationPosition)
            {
                ParagraphUnit = paragraphUnit
            };

            // Matching is by paragraph Id, so the first position recorded for a paragraph is kept
            // and later calls for the same Id add nothing.
            if(IllustrationPositions.Any(p=>p.ParagraphUnit.Id() == paragraphUnit.Id()))//do not repeat the same paragraph
            {
                return;
            }
            IllustrationPositions.Add(clonedPosition);
        }

        public IList<IllustrationPosition> GetPositionsForParagraphs(List<IParagraphUnit> subparagraphUnits)
        {
            // The result follows the order of subparagraphUnits and skips paragraphs with no
            // recorded position; for example, three units where only the second has none give two
            // positions.
            return subparagraphUnits.Select(subparagraphUnit =>
                    IllustrationPositions.FirstOrDefault(p => p.ParagraphUnit.Id() == subparagraphUnit.Id()))
                .Where(position => position != null).ToList();
        }

        public virtual void PushState()
        {
            // The saved state holds the same list reference, so entries added before the push come
            // back intact on pop.
            var state = new IllustrationParagraphsOrderingContext
            {
                IllustrationPositions = IllustrationPositions,
                InlineIllustrationIndex = InlineIllustrationIndex
            };
            _states.Push(state);
            IllustrationPositions = new List<IllustrationPosition>();
            InlineIllustrationIndex = 0;
        }

        public virtual void PopState()
        {
            // Stack.Pop throws InvalidOperationException when nothing was pushed.
            var state = _states.Pop();
            IllustrationPositions = state.IllustrationPositions;
            InlineIllustrationIndex = state.InlineIllustrationIndex;
        }
    }
}
