using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The comment paragraph units to write back into the comments part, taken in the order they
    /// were registered, and the one being written.
    /// </summary>
    internal class CommentWriterContext : IWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits = new List<IParagraphUnit>();
        private readonly Stack<IParagraphUnit> _switchedParagraphUnits = new Stack<IParagraphUnit>();

        public IParagraphUnit CurrentParagraphUnit { get; private set; }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public virtual bool HasParagraphUnits()
        {
            return _paragraphUnits.Count > 0;
        }

        /// <summary>
        /// Takes the next registered unit as the current one; null when none is left.
        /// </summary>
        public virtual void SetCurrentParagraphUnit()
        {
            if (!HasParagraphUnits())
            {
                CurrentParagraphUnit = null;
                return;
            }

            CurrentParagraphUnit = _paragraphUnits[0];
            _paragraphUnits.RemoveAt(0);
        }

        public virtual void SwitchCurrentParagraphWith(IParagraphUnit paragraphUnit)
        {
            _switchedParagraphUnits.Push(CurrentParagraphUnit);
            CurrentParagraphUnit = paragraphUnit;
        }

        public virtual void SwitchBackParagraphUnit()
        {
            CurrentParagraphUnit = _switchedParagraphUnits.Pop();
        }
    }
}
