using System.Collections.Generic;

namespace MideLix.API.TranslationResources.Terminology.Definition
{
    /// <summary>
    /// The structure of a termbase: its descriptive fields and languages.
    /// </summary>
    public class Definition
    {
        public Definition(IEnumerable<DescriptiveField> fields, IEnumerable<DefinitionLanguage> languages)
        {
            Fields = fields;
            Languages = languages;
        }

        public IEnumerable<DescriptiveField> Fields { get; }

        public IEnumerable<DefinitionLanguage> Languages { get; }
    }
}
