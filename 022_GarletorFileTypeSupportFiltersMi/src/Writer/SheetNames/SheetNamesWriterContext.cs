/*
 * Records translated worksheet names in two dictionaries: one keyed by sheet id and one keyed by
 * original name. A single store call writes both, and storing the same key again overwrites the
 * earlier value. Lookups by id or by original name are direct and case-sensitive. The reverse
 * lookup from a translated name and the duplicate check scan the stored values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames
{
    internal class SheetNamesWriterContext
    {
        private readonly IDictionary<string, string> _worksheetNamesById;
        private readonly IDictionary<string, string> _originalNamesToTranslated;

        public SheetNamesWriterContext()
        {
            _worksheetNamesById = new Dictionary<string, string>();
            _originalNamesToTranslated = new Dictionary<string, string>();
        }

        public void StoreTranslatedSheetName(string sheetId, string originalSheetName, string newSheetName)
        {
            _worksheetNamesById[sheetId] = newSheetName;
            // If two originals map to the same translation, both entries stay here, and the
            // reverse lookup returns whichever it enumerates first.
            _originalNamesToTranslated[originalSheetName] = newSheetName;
        }

        public bool TryGetTranslatedSheetNameById(string sheetId, out string newSheetName)
        {
            return _worksheetNamesById.TryGetValue(sheetId, out newSheetName);
        }

        public bool TryGetTranslatedSheetName(string originalSheetName, out string newSheetName)
        {
            return _originalNamesToTranslated.TryGetValue(originalSheetName, out newSheetName);
        }

        /// <summary>
        /// Linear scan over all entries using case-sensitive ==.
        /// </summary>
        public bool TryGetOriginalSheetName(string translatedName, out string originalName)
        {
            originalName = null;
            foreach (var kvp in _originalNamesToTranslated)
            {
                if (kvp.Value == translatedName)
                {
                    originalName = kvp.Key;
                    return true;
                }
            }
            return false;
        }

        public IReadOnlyDictionary<string, string> GetOriginalToTranslatedNames()
        {
            // ReadOnlyDictionary wraps the live dictionary rather than copying it, so later stores
            // show through.
            return new ReadOnlyDictionary<string, string>(_originalNamesToTranslated);
        }

        /// <summary>
        /// Case-insensitive, and it checks only the by-id values: after "Sales" is stored, "SALES"
        /// returns true.
        /// </summary>
        public virtual bool ContainsSheetName(string newSheetName)
        {
            return _worksheetNamesById.Values.Any(value => string.Equals(value, newSheetName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
