using System;

namespace MideLix.API.TranslationResources.Terminology.Entries
{
    /// <summary>
    /// Who created or changed an entry or term, and when.
    /// </summary>
    public class EntryTransaction
    {
        public TransactionType Type { get; set; }

        public string Name { get; set; }

        public DateTime Date { get; set; }
    }
}
