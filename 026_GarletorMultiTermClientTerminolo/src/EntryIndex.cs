/*
 * Wraps an index entity of a termbase entry as the provider's index object. It copies the entity's
 * label, locale and direction flag, and converts its fields and terms into provider wrappers.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Client.TerminologyProvider;
using Garletor.MultiTerm.Core.Entities;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class EntryIndex : IEntryIndex
    {
        private Entry _parentEntry;

        public EntryIndex(Entry entry, EntryIndexEntity idx)
        {
            _parentEntry = entry;

            Name = idx.Label;
            Locale = idx.Locale;
            IsBidirectional = idx.IsBidirectional;

            // A null field or term list on the entity stays null here rather than becoming an
            // empty list.
            Fields = idx.Fields != null ? idx.Fields.Select(f => (IEntryField)new EntryField(f)).ToList() : null;
            // Each term gets this index as its parent, so it can reach the entry's XML through
            // ParentEntry.
            Terms = idx.Terms != null ? idx.Terms.Select(t => (IEntryTerm)new EntryTerm(this, t)).ToList() : null;
        }

        #region ITerminologyStoreIndex Members

        public string Name { get; set; }

        public string Locale { get; set; }

        public bool IsBidirectional { get; set; }

        public IEntry ParentEntry
        {
            get { return _parentEntry; }
        }

        public IList<IEntryTerm> Terms { get; set; }

        public IList<IEntryField> Fields { get; set; }

        #endregion
    }
}
