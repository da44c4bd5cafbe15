/*
 * One term inside an entry language, with its fields and transactions. ParentLanguage is left null
 * by the constructor, while Fields and Transactions start empty.
 */
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class EntryTerm
    {
        public string Value { get; set; }

        public EntryLanguage ParentLanguage { get; set; }

        public IList<EntryTransaction> Transactions { get; set; }

        public IList<EntryField> Fields { get; set; }

        public EntryTerm()
        {
            Fields = new List<EntryField>();
            Transactions = new List<EntryTransaction>();
        }
    }
}
