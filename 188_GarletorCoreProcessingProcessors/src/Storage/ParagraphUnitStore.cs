using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Core.Processing.Processors.Storage
{
    /// <summary>
    /// Keeps the paragraph units of a document in the order they were read, so that a matchable's paragraph unit
    /// index finds its paragraph unit again.
    /// </summary>
    public class ParagraphUnitStore
    {
        private readonly List<IParagraphUnit> _paragraphUnits = new List<IParagraphUnit>();

        public IParagraphUnit this[int index] => _paragraphUnits[index];

        public int Count => _paragraphUnits.Count;

        public IEnumerable<IParagraphUnit> ParagraphUnits => _paragraphUnits;

        public void Add(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public void Clear()
        {
            _paragraphUnits.Clear();
        }
    }
}
