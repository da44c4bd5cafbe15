/*
 * Shared, mutable holder for the illustration being processed; the group and non-text-box
 * processors overwrite it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class IllustrationProcessorContext
    {
        public Illustration CurrentlyProcessedIllustration { get; set; }
    }
}
