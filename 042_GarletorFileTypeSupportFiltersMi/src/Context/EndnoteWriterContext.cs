/*
 * Queues endnote paragraph units and hands them out first in, first out as the current unit. A
 * stack lets the writer put another unit in place for a while and then restore the previous one.
 * Switches nest, so each SwitchCurrentParagraphWith needs a matching SwitchBackParagraphUnit.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class EndnoteWriterContext : IFootnoteAndEndnoteWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;
        private readonly Stack<IParagraphUnit> _switchedParagraphUnits;

        public EndnoteWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
            _switchedParagraphUnits = new Stack<IParagraphUnit>();
        }

        public int ParagraphUnitsCount
        {
            get { return _paragraphUnits.Count; }
        }

        public IParagraphUnit CurrentParagraphUnit { get; private set; }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public bool HasParagraphUnits()
        {
            return _paragraphUnits.Count > 0;
        }

        /// <summary>
        /// Takes the oldest queued unit and removes it from the queue, so each unit becomes current
        /// only once. Example: with A and B queued, successive calls give A, then B, then null.
        /// </summary>
        public void SetCurrentParagraphUnit()
        {
            if (!HasParagraphUnits())
            {
                CurrentParagraphUnit = null;
                return;
            }

            CurrentParagraphUnit = _paragraphUnits[0];
            _paragraphUnits.RemoveAt(0);
        }

        /// <summary>
        /// Searches only the units still queued, so the current unit and units already taken are
        /// not found; returns null when nothing matches.
        /// </summary>
        public IParagraphUnit GetParagraphById(string id)
        {
            return _paragraphUnits.FirstOrDefault(p => p.Properties.ParagraphUnitId.Id == id);
        }

        public void SwitchCurrentParagraphWith(IParagraphUnit paragraphUnit)
        {
            _switchedParagraphUnits.Push(CurrentParagraphUnit);
            CurrentParagraphUnit = paragraphUnit;
        }

        public void SwitchBackParagraphUnit()
        {
            // Stack.Pop throws when no switch is pending.
            CurrentParagraphUnit = _switchedParagraphUnits.Pop();
        }
    }
}
