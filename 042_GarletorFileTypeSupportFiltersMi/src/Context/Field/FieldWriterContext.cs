/*
 * Collects the paragraph units produced while writing fields and keeps a stack of the field
 * placeholders being written, so nested fields are handled innermost first. Some lookups take
 * matching units out of the list, while others only read it.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field
{
    internal class FieldWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;
        /// <summary>
        /// SetCurrentField pushes, RemoveCurrentField pops and CurrentField peeks; popping or
        /// peeking an empty stack throws InvalidOperationException, so calls must be paired.
        /// </summary>
        private readonly Stack<IFieldPlaceholderFound> _currentFields;

        public virtual List<IParagraphUnit> ParagraphUnits => _paragraphUnits;

        public FieldWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
            _currentFields = new Stack<IFieldPlaceholderFound>();
        }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public List<IParagraphUnit> GetTagSubParagraphUnits(IAbstractTag tagPair)
        {
            var subParagraphUnitsInDocument = new List<IParagraphUnit>();
            var tagSubSegments = tagPair.SubSegments.ToList();
            // The loop walks backwards so that RemoveAt(i) does not shift indexes still to be
            // visited. As a result, the returned list is in reverse of the stored order.
            for (var i = _paragraphUnits.Count - 1; i >= 0; i--)
            {
                var currentParagraph = _paragraphUnits[i];
                // A unit matches when its ParagraphUnitId equals the id of any sub-segment of the
                // tag. Matched units are removed, so a second call for the same tag returns an
                // empty list.
                if (tagSubSegments.All(r => r.ParagraphUnitId != currentParagraph.Properties.ParagraphUnitId))
                {
                    continue;
                }

                subParagraphUnitsInDocument.Add(currentParagraph);
                _paragraphUnits.RemoveAt(i);
            }

            return subParagraphUnitsInDocument;
        }

        public IParagraphUnit GetByCondition(System.Func<IParagraphUnit, bool> condition)
        {
            // Returns null when no unit satisfies the condition.
            return ParagraphUnits.FirstOrDefault(condition);
        }

        public IList<IParagraphUnit> GetSubParagraphsForTagId(string tagId)
        {
            // Unlike GetTagSubParagraphUnits, this only reads the list and leaves the matches in
            // place; it compares the metadata value stored under the key CorespondingTagIdKey.
            return ParagraphUnits.Where(p => p.GetDefaultContextMetadata("CorespondingTagIdKey") == tagId).ToList();
        }

        public void SetCurrentField(IFieldPlaceholderFound fieldPlaceholderFound)
        {
            _currentFields.Push(fieldPlaceholderFound);
        }

        public void RemoveCurrentField()
        {
            _currentFields.Pop();
        }

        public IFieldPlaceholderFound CurrentField => _currentFields.Peek();
    }
}
