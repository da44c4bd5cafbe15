// Stand-in for Aspose.Cells' WorksheetCollection: the sheets of a workbook, in order.
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Cells
{
    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> _worksheets;

        internal WorksheetCollection(List<Worksheet> worksheets)
        {
            _worksheets = worksheets;
        }

        public int Count => _worksheets.Count;

        /// <summary>
        /// Sheets are reached only by index here. Aspose.Cells also looks a sheet up by its name.
        /// </summary>
        public Worksheet this[int index] => _worksheets[index];

        public IEnumerator<Worksheet> GetEnumerator()
        {
            return _worksheets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
