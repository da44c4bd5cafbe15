using System.Collections.Generic;

namespace MideLix.API.TranslationResources.Terminology.Entries
{
    /// <summary>
    /// A termbase entry: its fields, its history and its languages with their terms.
    /// </summary>
    public class Entry
    {
        public int Id { get; set; }

        public IList<EntryField> Fields { get; set; }

        public IList<EntryTransaction> Transactions { get; set; }

        public IList<EntryLanguage> Languages { get; set; }
    }
}
