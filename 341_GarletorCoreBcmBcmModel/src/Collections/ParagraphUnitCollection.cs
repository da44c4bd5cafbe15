/*
 * Keeps a file's paragraph units in order. When a file builds the collection, every unit that is
 * inserted or put in place sets its ParentFile to that file, which is how markup reaches the
 * file's skeleton. The public constructor makes an unowned collection that leaves ParentFile
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.Core.Bcm.BcmModel.Collections
{
    /// <summary>
    /// The paragraph units of a file: adding a unit makes the file its parent.
    /// </summary>
    public sealed class ParagraphUnitCollection : Collection<ParagraphUnit>
    {
        private readonly File _owner;

        public ParagraphUnitCollection()
        {
        }

        internal ParagraphUnitCollection(File owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The segment pairs of all units, in order.
        /// </summary>
        public IEnumerable<SegmentPair> AllSegmentPairs => this.SelectMany(unit => unit.SegmentPairs);

        public void ForEach(Action<ParagraphUnit> action)
        {
            // Iterates over a snapshot, so the action may add or remove units without breaking the
            // loop.
            foreach (var paragraphUnit in this.ToList())
            {
                action(paragraphUnit);
            }
        }

        public void AddRange(IEnumerable<ParagraphUnit> paragraphUnits)
        {
            foreach (var paragraphUnit in paragraphUnits)
            {
                // Goes through Add so that each unit gets its ParentFile in InsertItem.
                Add(paragraphUnit);
            }
        }

        protected override void InsertItem(int index, ParagraphUnit item)
        {
            if (_owner != null)
            {
                item.ParentFile = _owner;
            }
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Only the incoming unit is given the owner; the unit it replaces keeps its old
        /// ParentFile.
        /// </summary>
        protected override void SetItem(int index, ParagraphUnit item)
        {
            if (_owner != null)
            {
                item.ParentFile = _owner;
            }
            base.SetItem(index, item);
        }
    }
}
