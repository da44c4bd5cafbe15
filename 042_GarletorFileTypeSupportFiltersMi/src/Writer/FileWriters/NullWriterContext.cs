/*
 * A writer context whose current paragraph unit is never assigned here, so it stays null.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class NullWriterContext : IWriterContext
    {
        public IParagraphUnit CurrentParagraphUnit { get; private set; }
    }
}
