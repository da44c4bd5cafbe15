using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls
{
    /// <summary>
    ///     Contains state information for the handling of a content control,
    ///     of drop-down list and combo box types.
    /// </summary>
    internal class ListContentControlWriterContext
    {
        /// <summary>
        /// Starts empty, and the setter allows the list to be replaced.
        /// </summary>
        public virtual IList<IParagraphUnit> ParagraphUnits { get; set; }

        public ListContentControlWriterContext()
        {
            ParagraphUnits = new List<IParagraphUnit>();
        }
    }
}
