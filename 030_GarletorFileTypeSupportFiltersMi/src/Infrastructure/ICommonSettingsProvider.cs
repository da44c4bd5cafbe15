/*
 * Read-only flags that switch filter behaviour on or off, such as extracting alternative text,
 * hyperlinks and optional hyphens.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal interface ICommonSettingsProvider
    {
        bool SkipCharacterSpacingAndKerning { get; }
        bool ExtractAlternativeText { get; }
        bool ExtractHyperlinks { get; }
        bool ProcessSpecialCharacterAsTag { get; }
        bool ExtractOptionalHyphens { get; }
    }
}
