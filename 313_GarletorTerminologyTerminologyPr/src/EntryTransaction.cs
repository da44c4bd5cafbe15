/*
 * Records one transaction on an entry or term: its type, name and date.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class EntryTransaction
    {
        public TransactionType Type { get; set; }

        public string Name { get; set; }

        public DateTime Date { get; set; }
    }
}
