/*
 * Holds which fields are visible: each VisibleField pairs a field name with a SelectedFieldLevel,
 * and VisibleProviderFields groups such fields under one termbase provider name.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Terminology.HitList
{
    public class VisibleField
    {
        public VisibleField(string name, SelectedFieldLevel level)
        {
            Name = name;
            Level = level;
        }

        public string Name { get; }

        public SelectedFieldLevel Level { get; }
    }

    public class VisibleProviderFields
    {
        public VisibleProviderFields(string tbProviderName, List<VisibleField> allFields)
        {
            TermbaseProviderName = tbProviderName;
            // The list reference is kept as passed, so later changes the caller makes to it show
            // through AllFields.
            AllFields = allFields;
        }

        public string TermbaseProviderName { get; }

        public List<VisibleField> AllFields { get; }
    }
}
