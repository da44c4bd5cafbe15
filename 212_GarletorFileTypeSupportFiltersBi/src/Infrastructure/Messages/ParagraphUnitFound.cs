/*
 * Message pairing a paragraph unit with a spreadsheet cell given as its source; both references
 * are fixed at construction.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Messages
{
    internal class ParagraphUnitFound : IMessage
    {
        private readonly IParagraphUnit _paragraphUnit;
        private readonly Cell _cell;

        public IParagraphUnit ParagraphUnit => _paragraphUnit;

        public Cell SourceCell => _cell;

        /// <summary>
        /// Neither argument is checked for null.
        /// </summary>
        public ParagraphUnitFound(IParagraphUnit paragraphUnit, Cell sourceCell)
        {
            _paragraphUnit = paragraphUnit;
            _cell = sourceCell;
        }
    }
}
