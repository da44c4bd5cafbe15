/*
 * Copies one field of a parsed entry: its name, multimedia id, decoded value and nested subfields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Garletor.MultiTerm.Core.Entities;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class EntryField : IEntryField
    {
        public EntryField(EntryFieldEntity field)
	    {
            this.Name = field.Name;
            this.MultiMediaId = field.MultimediaId;
            // Values are stored HTML-decoded, e.g. "&amp;" becomes "&".
            this.Value = HttpUtility.HtmlDecode(field.Value);
            // Subfields are converted recursively through this same constructor, to any depth, and
            // a null list stays null.
            this.Fields = field.Fields == null ? null : field.Fields.Select(f => new EntryField(f)).ToList<IEntryField>();
	    }
        #region IEntryField Members

        public IList<IEntryField> Fields { get; set; }

        public int MultiMediaId { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        #endregion
    }
}
