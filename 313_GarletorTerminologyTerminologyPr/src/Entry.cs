/*
 * A termbase entry holding entry-level fields, transactions and per-language data; the constructor
 * starts all three lists empty, so code that reads them without null checks, such as
 * ToInternalEntry, works on a new entry.
 */
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class Entry
    {
        public int Id { get; set; }

        public IList<EntryField> Fields { get; set; }
        public IList<EntryTransaction> Transactions { get; set; }

        public IList<EntryLanguage> Languages { get; set; }

        public Entry()
        {
            Fields = new List<EntryField>();
            Transactions = new List<EntryTransaction>();
            Languages = new List<EntryLanguage>();
        }
    }
}
