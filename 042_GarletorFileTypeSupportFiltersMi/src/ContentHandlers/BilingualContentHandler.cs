/*
 * Base for bilingual content handlers that expose the paragraph units they collect as a list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers
{
    internal abstract class BilingualContentHandler : AbstractBilingualContentHandler
    {
        public abstract List<IParagraphUnit> ParagraphUnits { get; }
    }
}
