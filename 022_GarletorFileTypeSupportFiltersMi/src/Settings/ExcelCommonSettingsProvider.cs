/*
 * Exposes a CommonSettings instance through the ICommonSettingsProvider interface, forwarding each
 * flag to it. Every property reads the wrapped instance at the moment of access, so the values are
 * not copied when the provider is constructed.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;

internal class ExcelCommonSettingsProvider : ICommonSettingsProvider
{
    private readonly CommonSettings _commonSettings;

    public ExcelCommonSettingsProvider(CommonSettings commonSettings)
    {
        _commonSettings = commonSettings;
    }

    public bool SkipCharacterSpacingAndKerning => _commonSettings.SkipCharacterSpacingAndKerning;

    public bool ExtractAlternativeText => _commonSettings.ExtractAlternativeText;

    public bool ExtractHyperlinks => _commonSettings.ExtractHyperlinks;

    public bool ProcessSpecialCharacterAsTag => _commonSettings.ProcessSpecialCharacterAsTag;

    public bool ExtractOptionalHyphens => _commonSettings.ExtractOptionalHyphens;
}
