/*
 * Sorts the paragraph units of legacy form fields into four lists and finds them again by id. Two
 * dictionaries share the same four list instances. One is keyed by element type and used when
 * adding; the other is keyed by markup tag name and used when looking up. A unit added under an
 * element type is therefore found under the matching tag name.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field
{
    internal class LegacyFormFieldWriterContext
    {
        private readonly IReadOnlyDictionary<string, IList<IParagraphUnit>> _paragraphUnitsByTagNameSelector;

        private readonly IReadOnlyDictionary<LegacyFormFieldElementType, IList<IParagraphUnit>> _paragraphUnitsByElementTypeSelector;

        public LegacyFormFieldWriterContext()
        {
            var windowAncestorParagraphUnits = new List<IParagraphUnit>();
            var statusBarParagraphUnits = new List<IParagraphUnit>();
            var dropdownListParagraphUnits = new List<IParagraphUnit>();
            var defaultParagraphUnits = new List<IParagraphUnit>();

            // The keys are paired with the element type keys below through shared lists:
            // w:helpText with HelpKey, w:statusText with StatusBarText, w:listEntry with ListEntry
            // and w:default with DefaultText.
            _paragraphUnitsByTagNameSelector = new Dictionary<string, IList<IParagraphUnit>>
            {
                {"w:helpText", windowAncestorParagraphUnits },
                {"w:statusText", statusBarParagraphUnits },
                {"w:listEntry", dropdownListParagraphUnits },
                {"w:default", defaultParagraphUnits }
            };

            _paragraphUnitsByElementTypeSelector = new Dictionary<LegacyFormFieldElementType, IList<IParagraphUnit>>
            {
                {LegacyFormFieldElementType.HelpKey, windowAncestorParagraphUnits},
                {LegacyFormFieldElementType.StatusBarText, statusBarParagraphUnits},
                {LegacyFormFieldElementType.ListEntry, dropdownListParagraphUnits },
                {LegacyFormFieldElementType.DefaultText, defaultParagraphUnits }
            };
        }

        public void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // The element type is read from the unit's default context metadata. A unit whose type
            // has no entry in the dictionary is not stored, and later lookups cannot find it.
            var elementType = paragraphUnit.GetDefaultContextMetadata("FormFieldElementType");
            var fieldType = new LegacyFormFieldElementType(elementType);

            if (_paragraphUnitsByElementTypeSelector.TryGetValue(fieldType, out var paragraphUnits))
            {
                paragraphUnits.Add(paragraphUnit);
            }
        }

        public virtual IParagraphUnit FindParagraphUnitById(Entity entity, string id)
        {
            // The default string comparer is ordinal and case-sensitive, so the entity name must
            // match a key exactly, prefix included, for example w:listEntry. Any other name yields
            // null.
            if (!_paragraphUnitsByTagNameSelector.TryGetValue(entity.Name, out var paragraphUnits))
            {
                return null;
            }

            return SelectParagraphUnitById(paragraphUnits, id);
        }

        private IParagraphUnit SelectParagraphUnitById(IEnumerable<IParagraphUnit> paragraphUnits, string id)
        {
            // Returns the first unit, in insertion order, whose paragraph unit id equals id, or
            // null if none does.
            return System.Linq.Enumerable.FirstOrDefault(paragraphUnits, pu => pu.Properties.ParagraphUnitId.Id == id);
        }
    }
}
