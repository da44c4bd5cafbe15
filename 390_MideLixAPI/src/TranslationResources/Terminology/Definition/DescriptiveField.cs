using System.Collections.Generic;

namespace MideLix.API.TranslationResources.Terminology.Definition
{
    /// <summary>
    /// A field that entries, languages or terms of a termbase can have.
    /// </summary>
    public class DescriptiveField
    {
        public string Label { get; set; }

        public FieldLevel Level { get; set; }

        public FieldType Type { get; set; }

        public bool Mandatory { get; set; }

        public bool Multiple { get; set; }

        public bool ShowInUI { get; set; }

        /// <summary>
        /// The values a pick-list field can take.
        /// </summary>
        public IList<string> PickListValues { get; set; }
    }
}
