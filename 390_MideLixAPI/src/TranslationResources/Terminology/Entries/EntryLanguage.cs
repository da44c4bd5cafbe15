using System.Collections.Generic;

namespace MideLix.API.TranslationResources.Terminology.Entries
{
    /// <summary>
    /// One language of an entry, with its fields and terms.
    /// </summary>
    public class EntryLanguage : ILanguage
    {
        public string Name { get; set; }

        public string LanguageIsoCode { get; set; }

        public Entry ParentEntry { get; set; }

        public IList<EntryField> Fields { get; set; }

        public IList<EntryTerm> Terms { get; set; }
    }
}
