/*
 * Collects paragraph units created for custom document properties during writing and returns the
 * same list in insertion order, so callers' later changes stay visible here.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties
{
    internal class CustomPropertyWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;

        public CustomPropertyWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
        }

        public void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public virtual List<IParagraphUnit> GetParagraphUnits()
        {
            return _paragraphUnits;
        }
    }
}
