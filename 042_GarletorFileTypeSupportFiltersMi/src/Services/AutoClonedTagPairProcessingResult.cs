/*
 * Result flag telling whether a processed tag pair was the original rather than one of its clones.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class AutoClonedTagPairProcessingResult
    {
        public bool IsOriginalTagPair { get; set; }
    }
}
