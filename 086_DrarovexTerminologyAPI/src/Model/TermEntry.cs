/*
 * Tree-shaped term entry: text, culture code, status and flags, with child entries of the same
 * type.
 */
using Garletor.Core.Globalization;
using System.Collections.Generic;

namespace Drarovex.Terminology.API.Model
{
    public class TermEntry
    {
        public TermEntry()
        {
            // Callers can add children without a null check; the setter can still assign null.
            Terms = new List<TermEntry>();
        }
        public string Text { get; set; }

        public CultureCode Language { get; set; }

        public string Status { get; set; }

        public bool IsForbidden { get; set; }
        public bool IsPreferred { get; set; }  

        public List<TermEntry> Terms { get; set; }
    }
}
