/*
 * Fields and terms of one language within an entry. ParentEntry links back to the owning entry but
 * is not set by the constructor; only Fields and Terms start as empty lists.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class EntryLanguage : ILanguage
    {
        public string Name { get; set; }

        public CultureCode Locale { get; set; }

        public Entry ParentEntry { get; set; }

        public IList<EntryField> Fields { get; set; }

        public IList<EntryTerm> Terms { get; set; }

        public EntryLanguage()
        {
            Fields = new List<EntryField>();
            Terms = new List<EntryTerm>();
        }
    }
}
