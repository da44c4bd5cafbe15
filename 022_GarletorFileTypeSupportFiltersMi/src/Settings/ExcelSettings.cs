/*
 * Groups the Excel filter's common, exclusion and font-mapping settings so that they load from and
 * save to a settings bundle together under one configuration id. The constructor creates each
 * group once, and the readonly fields keep those same three objects for both populate and save.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;

public class ExcelSettings
{
    private readonly CommonSettings _commonSettings;
    private readonly ExclusionSettings _exclusionSettings;
    private readonly FontMappingSettings _fontMappingSettings;

    /// <summary>
    /// This property is virtual, but populate and save work on the fields directly, so an override
    /// returning another instance is not what gets loaded or saved.
    /// </summary>
    public virtual CommonSettings CommonSettings => _commonSettings;

    public ExclusionSettings ExclusionSettings => _exclusionSettings;

    public virtual FontMappingSettings FontMappingSettings => _fontMappingSettings;

    public ExcelSettings()
    {
        _exclusionSettings = new ExclusionSettings();
        _commonSettings = new CommonSettings();
        _fontMappingSettings = new FontMappingSettings();
    }

    /// <summary>
    /// All three groups read from the same bundle under the same configuration id, in the order
    /// common, exclusion, then font mapping.
    /// </summary>
    public void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string configurationId)
    {
        _commonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        _exclusionSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        _fontMappingSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
    }

    public void SaveToSettingsBundle(ISettingsBundle settingsBundle, string configurationId)
    {
        _commonSettings.SaveToSettingsBundle(settingsBundle, configurationId);
        _exclusionSettings.SaveToSettingsBundle(settingsBundle, configurationId);
        _fontMappingSettings.SaveToSettingsBundle(settingsBundle, configurationId);
    }
}
