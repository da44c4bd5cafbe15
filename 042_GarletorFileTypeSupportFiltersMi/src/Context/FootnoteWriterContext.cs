using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// Hands out footnote paragraph units in the order they were added, one at a time.
    /// </summary>
    internal class FootnoteWriterContext : IFootnoteAndEndnoteWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;
        private readonly Stack<IParagraphUnit> _switchedParagraphUnits;

        public FootnoteWriterContext()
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
        /// Takes the first queued unit and removes it; an empty queue leaves CurrentParagraphUnit
        /// null.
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
        /// Only searches units not yet taken; returns null when none matches.
        /// </summary>
        public IParagraphUnit GetParagraphById(string id)
        {
            return _paragraphUnits.FirstOrDefault(p => p.Properties.ParagraphUnitId.Id == id);
        }

        /// <summary>
        /// Switches nest: the previous current unit is pushed and restored by
        /// SwitchBackParagraphUnit.
        /// </summary>
        public void SwitchCurrentParagraphWith(IParagraphUnit paragraphUnit)
        {
            _switchedParagraphUnits.Push(CurrentParagraphUnit);
            CurrentParagraphUnit = paragraphUnit;
        }

        /// <summary>
        /// Needs a matching earlier switch; with nothing pushed, Stack.Pop throws
        /// InvalidOperationException.
        /// </summary>
        public void SwitchBackParagraphUnit()
        {
            CurrentParagraphUnit = _switchedParagraphUnits.Pop();
        }
    }
}
