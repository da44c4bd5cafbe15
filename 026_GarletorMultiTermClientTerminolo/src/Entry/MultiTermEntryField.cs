/*
 * Turns a stored field entity into an EntryField. Its value is HTML-decoded (for example "&amp;"
 * becomes "&"), and nested fields are wrapped recursively; a null nested list stays null.
 */
using System.Linq;
using System.Web;
using Garletor.MultiTerm.Core.Entities;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Entry
{
    internal class MultiTermEntryField : EntryField
    {
        public int MultiMediaId
        {
            get;
            set;
        }

        public MultiTermEntryField(EntryFieldEntity field)
        {
            this.Name = field.Name;
            this.MultiMediaId = field.MultimediaId;
            this.Value = HttpUtility.HtmlDecode(field.Value);
            this.Fields = field.Fields?.Select(f => new MultiTermEntryField(f) as EntryField)?.ToList();
        }
    }
}
