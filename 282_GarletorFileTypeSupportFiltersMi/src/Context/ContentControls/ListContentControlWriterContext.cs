/*
 * Holds a mutable list of paragraph units. The list starts empty on construction and can be
 * replaced as a whole through the setter.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls
{
    internal class ListContentControlWriterContext
    {
        public virtual IList<IParagraphUnit> ParagraphUnits { get; set; }

        public ListContentControlWriterContext()
        {
            ParagraphUnits = new List<IParagraphUnit>();
        }
    }
}
