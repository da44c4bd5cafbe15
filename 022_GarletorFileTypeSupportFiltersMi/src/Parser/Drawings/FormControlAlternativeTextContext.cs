using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    // Form controls alternative texts are stored within the same list with regular shapes alternative texts
    // We need to treat them separately to be able to process all these texts
    internal class FormControlAlternativeTextContext
    {
        /// <summary>
        /// Only the most recent shape id is kept; each text added is paired with whichever id was
        /// set last.
        /// </summary>
        private string _currentShapeId;
        private readonly Dictionary<string, string> _formControlAlternativeTextList;

        public FormControlAlternativeTextContext()
        {
            _formControlAlternativeTextList = new Dictionary<string, string>();
        }

        public void AddShapeId(string shapeId)
        {
            _currentShapeId = shapeId;
        }

        /// <summary>
        /// Empty text or no current shape id is ignored. Adding a second text for an id already
        /// stored throws, because Dictionary.Add rejects duplicate keys.
        /// </summary>
        public void AddAlternativeTextToCurrentShape(string alternativeText)
        {
            if (!alternativeText.IsNullOrEmpty() && !string.IsNullOrEmpty(_currentShapeId))
            {
                _formControlAlternativeTextList.Add(_currentShapeId, alternativeText);
            }
        }

        /// <summary>
        /// The entry is removed on a successful lookup, so each stored text is handed out once; a
        /// second call for the same id returns false.
        /// </summary>
        public bool TryGetFormControlIllustrationAlternativeText(string id, out string alternativeText)
        {
            if (!_formControlAlternativeTextList.TryGetValue(id, out alternativeText))
            {
                return false;
            }

            _formControlAlternativeTextList.Remove(id);

            return true;
        }
    }
}
