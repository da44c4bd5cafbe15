/*
 * Shared holder for the illustration currently being processed, read by collaborating components.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class IllustrationProcessorContext
    {
        public PowerPointIllustration CurrentlyProcessedIllustration { get; set; }
    }
}
