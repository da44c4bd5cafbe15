/*
 * Termbase definition pairing descriptive fields with languages. Both sequences are stored as
 * passed, without copying, and only the constructor or a subclass can replace them.
 */
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class Definition 
    {
        public Definition(IEnumerable<DescriptiveField> fields, IEnumerable<DefinitionLanguage> languages)
        {
            Fields = fields;
            Languages = languages;
        }

        public IEnumerable<DescriptiveField> Fields { get; protected set; }

        public IEnumerable<DefinitionLanguage> Languages { get; protected set; }
    }
}
