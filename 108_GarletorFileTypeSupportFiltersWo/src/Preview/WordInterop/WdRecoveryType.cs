/*
 * Paste recovery options with sparse values declared out of numeric order (0, 22, 16, 19, 20).
 * Zero is wdPasteDefault.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public enum WdRecoveryType
    {
        wdPasteDefault = 0,
        wdFormatPlainText = 22,
        wdFormatOriginalFormatting = 16,
        wdUseDestinationStylesRecovery = 19,
        wdFormatSurroundingFormattingWithEmphasis = 20
    }
}
