/*
 * Holds one termbase entry in the provider's own types. The constructor wraps the parsed entity's
 * fields, indexes and transactions, and ApplyFilter runs a filter over the terms of the
 * source-language index.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class Entry : IEntry
    {
        #region IEntry Members

        public string XmlContent { get; private set; }

        public Entry(string xmlString, MultiTerm.Core.Entities.EntryEntity entity)
        {
            this.XmlContent = xmlString;
            Id = entity.Id;
            // Each list stays null, rather than empty, when the entity's matching list is null.
            Fields = entity.Fields == null ? null : entity.Fields.Select(f => new EntryField(f)).ToList<IEntryField>();
            Indexes = entity.Indexes == null ? null : entity.Indexes.Select(idx => new EntryIndex(this, idx)).ToList<IEntryIndex>();
            Transactions = entity.Transactions == null ? null : entity.Transactions.Select(t => new EntryTransaction(t)).ToList<IEntryTransaction>();
        }

        public int Id { get; set; }

        public IList<IEntryField> Fields { get; set; }

        public IList<IEntryIndex> Indexes { get; set; }

        public IList<IEntryTransaction> Transactions { get; set; }

        public bool ApplyFilter(IFilterDefinition filter, IIndex source, IIndex target)
        {
            bool replaced = false;
            // An index counts only when both its locale and its name equal the source's. The |=
            // operator keeps visiting every term after one reports a replacement, and the result
            // is true if any term did.
            foreach (EntryIndex index in this.Indexes)
            {
                if (index.Locale == source.Locale && index.Name == source.Name)
                {
                    foreach (EntryTerm term in index.Terms)
                    {
                        replaced |= term.ApplyFilter(filter, source, target);
                    }
                }
            }
            return replaced;
        }


        #endregion
    }
}
