using System.Collections.Generic;

namespace MideLix.API.TranslationResources.Terminology.Entries
{
    /// <summary>
    /// A term of an entry language.
    /// </summary>
    public class EntryTerm
    {
        public string Value { get; set; }

        public EntryLanguage ParentLanguage { get; set; }

        public IList<EntryField> Fields { get; set; }

        public IList<EntryTransaction> Transactions { get; set; }
    }
}
