/*
 * Builds one language section of an entry from its index entity. The locale is normalized through
 * CultureUtilities.GetValidLocale before it is wrapped in a CultureCode.
 */
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Entry
{
    internal class MultiTermEntryLanguage : EntryLanguage
    {
        public bool IsBidirectional
        {
            get;
            set;
        }

        public MultiTermEntryLanguage(MultiTermEntry entry, EntryIndexEntity idx)
        {
            this.ParentEntry = entry;
            this.Name = idx.Label;
            this.Locale = new CultureCode(CultureUtilities.GetValidLocale(idx.Locale));
            this.IsBidirectional = idx.IsBidirectional;
            this.Fields = idx.Fields?.Select(f => new MultiTermEntryField(f) as EntryField)?.ToList();
            // Each term is given this language, so it can reach the entry's XML through
            // ParentLanguage.ParentEntry. ParentEntry is set above, before the terms are built.
            this.Terms = idx.Terms?.Select(t => new MultiTermEntryTerm(this, t) as EntryTerm)?.ToList();
        }
    }
}
