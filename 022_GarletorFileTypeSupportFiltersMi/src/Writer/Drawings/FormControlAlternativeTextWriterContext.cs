/*
 * Records alternative text per form control shape id, keeping the first text given for each id,
 * and hands back a snapshot of all the pairs on request.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class FormControlAlternativeTextWriterContext
    {
        private readonly Dictionary<string, string> _alternativeTextReference;

        public string CurrentShapeId { get; set; }

        public FormControlAlternativeTextWriterContext()
        {
            _alternativeTextReference = new Dictionary<string, string>();
        }

        public void AddAlternativeTextReference(string shapeId, string alternativeText)
        {
            // The first text wins: adding "B" for a shape that already holds "A" leaves "A" in
            // place.
            if (!_alternativeTextReference.ContainsKey(shapeId))
            {
                _alternativeTextReference.Add(shapeId, alternativeText);
            }
        }

        public List<KeyValuePair<string, string>> GetAllReferences()
        {
            // ToList copies the pairs, so later additions do not change a list that has already
            // been returned.
            return _alternativeTextReference.ToList();
        }
    }
}
