/*
 * Pairs an IParagraphUnit with a hidden flag, both settable after construction.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering
{
    internal class NumberingParagraphUnitDetails
    {
        public bool IsHidden { get; set; }
        public IParagraphUnit ParagraphUnit { get; set; }
    }
}
