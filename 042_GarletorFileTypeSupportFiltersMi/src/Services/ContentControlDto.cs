/*
 * Data holder with no behavior. It groups paragraph units, a title paragraph unit and a main
 * structure paragraph unit, two integer positions for a locked content control, and revision
 * marker tag text.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class ContentControlDto
    {
        public IList<IParagraphUnit> ParagraphUnits { get; set; }
        public IParagraphUnit TitleParagraphUnit { get; set; }
        public int LockedContentControlStartsAt { get; set; }
        public int LockedContentControlEndsAt { get; set; }
        public string RevisionMarkerTags { get; set; }
        public IParagraphUnit MainStructureParagraphUnit { get; set; }
    }
}
