/*
 * A named field value that can nest further fields; the constructor starts the nested list empty,
 * though it can later be set to null.
 */
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class EntryField
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public IList<EntryField> Fields { get; set; }

        public EntryField()
        {
            Fields = new List<EntryField>();
        }
    }
}
